/*
 * Guides the player toward the current quest target with a compass and an on-screen marker. After
 * a 5 second delay, RecalcTarget picks a target every 2 seconds from main quest progress and the
 * player's inventory. FixedUpdate then shows the panel and the distance in whole units, places a
 * marker at the target's screen position when it is in front of the camera, and rotates the
 * compass toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHelpCompas : MonoBehaviour
{
    [SerializeField]
    Transform _panel;
    [SerializeField]
    RectTransform _compas;
    [SerializeField]
    RectTransform _targetIndicator;
    [SerializeField]
    Text _distanseText;
    [SerializeField]
    Transform _targetMax;
    [SerializeField]
    Transform _targetBomb;

    Transform _curTarget;
    [SerializeField]
    Transform _targetGate;
    int _gameProgressToStart = 1;
	// Use this for initialization
	void Start ()
    {
        InvokeRepeating("RecalcTarget", 5, 2f);
	}

    void RecalcTarget()
    {
        // Before quest progress reaches 1, no target is shown.
        if (GameProgress.MainQuest < _gameProgressToStart)
        {
            _curTarget = null;
            return;
        }

        var p = GameObject.FindWithTag("Player");
        // Without a player, the previous target is kept.
        if (p)
        {
            // Order of checks: with no silver key, head to the first target; with a key but no
            // bomb, head to the bomb target if one is set; with a bomb held, head to the gate.
            if (!p.GetComponent<Inventar>().allObjects.ContainsKey(Inventar.GOTypes.Silver_Key))
            {
                _curTarget = _targetMax;
                return;
            }
            if (!p.GetComponent<Inventar>().allObjects.ContainsKey(Inventar.GOTypes.Bomb_with_a_clock) && _targetBomb != null)
            {
                _curTarget = _targetBomb;
                return;
            }
            if (p.GetComponent<Inventar>().allObjects.ContainsKey(Inventar.GOTypes.Bomb_with_a_clock))
            {
                _curTarget = _targetGate;
                return;
            }

            // Reached only with a key, no bomb and no bomb target.
            _curTarget = null;
        }
    }
	
	// Update is called once per frame
	void FixedUpdate ()
    {
        if (_curTarget == null)
        {
            _panel.gameObject.SetActive(false);
            return;
        }
        _panel.gameObject.SetActive(true);

        _distanseText.text = string.Empty + (int)Vector3.Distance(Camera.main.transform.position, _curTarget.position);

        var dir = Camera.main.transform.InverseTransformPoint(_curTarget.position);

        // Positive z in camera space means the target is in front of the camera; otherwise the
        // marker is hidden.
        if (dir.z > 0)
        {
            _targetIndicator.gameObject.SetActive(true);
            _targetIndicator.position = Camera.main.WorldToScreenPoint(_curTarget.position);
        }
        else
        {
            _targetIndicator.gameObject.SetActive(false);
        }

        // The direction is flattened to the horizontal plane, and the angle from forward is signed
        // by its side. A target straight right gives an angle of 90 and a z rotation of 0,
        // straight left gives 180, and straight ahead gives 90.
        dir.y = 0;
        dir.Normalize();
        if (dir.x > 0)
            _compas.eulerAngles = new Vector3(60, 0f, -Vector3.Angle(Vector3.forward, dir) + 90);
        else
            _compas.eulerAngles = new Vector3(60, 0f, Vector3.Angle(Vector3.forward, dir) + 90);
	}
}
