/*
 * An on-screen action menu pinned to a world point. The first child Button is a hidden template.
 * AddAction clones it into a vertical stack of labeled buttons, and any press runs its action and
 * then clears the whole menu. The last started instance is reachable through the static field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TargetActivePanel : MonoBehaviour
{
    public delegate void PressOnBtn();
    Transform _baseButton;
    Vector3 _offset = Vector3.zero;
    List<Transform> _buttons = new List<Transform>();
    Vector3 _targetGlobalPosition = Vector3.zero;
    RectTransform _rect;
    public static TargetActivePanel inst = null;
	// Use this for initialization
	void Start ()
    {
        inst = this;
        _baseButton = GetComponentInChildren<Button>().transform;
        _baseButton.gameObject.SetActive(false);
        _rect = GetComponent<RectTransform>();
        Clear();
	}

    public void Clear()
    {
        // The first button goes 80 right and 80 down, and each added button moves the next one 170
        // lower.
        _offset = Vector3.zero + Vector3.right * 80 - Vector3.up * 80;
        foreach (var item in _buttons)
            Destroy(item.gameObject);
        _buttons.Clear();
    }

    public void SetPosition(Vector3 globalPosition)
    {
        _targetGlobalPosition = globalPosition;
    }

    // Update is called once per frame
	void Update ()
    {
        // The panel follows its target on screen only while buttons exist.
        if (_buttons.Count == 0)
            return;
        _rect.position = Camera.main.WorldToScreenPoint(_targetGlobalPosition);
	}

    public void AddAction(string name, Sprite icon, PressOnBtn todo)
    {
        // Actions without an icon get no button.
        if (icon == null)
            return;
        Transform btn = Instantiate(_baseButton);
        btn.SetParent(_baseButton.parent);
        btn.gameObject.SetActive(true); 
        btn.GetComponentInChildren<Text>().text = name;
        if (icon != null)
            btn.GetComponent<Image>().sprite = icon;
        btn.localPosition = _offset;
        btn.localScale = Vector3.one;
        _buttons.Add(btn);
        _offset -= Vector3.up * 170;
        // Listeners run in order, so the action runs before Clear destroys the buttons.
        btn.GetComponentInChildren<Button>().onClick.AddListener(() => { todo(); });
        btn.GetComponentInChildren<Button>().onClick.AddListener(Clear);
    }
}
