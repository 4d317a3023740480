/*
 * A yes/no window reached through the static inst: Awake wires both buttons to Answer and hides
 * the window, Show reveals it, and a click hides it again and passes true or false to onChoose.
 * Handlers must subscribe after Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class DZModalWindow : MonoBehaviour
{
	[SerializeField]
	Button _yesBtn;
	[SerializeField]
	Button _noBtn;
	public event System.Action<bool> onChoose;
	public static DZModalWindow inst = null;

	void Awake()
	{
		inst = this;
		_yesBtn.onClick.AddListener(() => Answer(true));
		_noBtn.onClick.AddListener(() => Answer(false));
		gameObject.SetActive(false);
	}

	public static void Show()
	{
		// A new question drops the listeners of the earlier one.
		inst.onChoose = null;
		inst.gameObject.SetActive(true);
	}

	void Answer(bool result)
	{
		gameObject.SetActive(false);
		if (onChoose != null)
			onChoose(result);
	}
}
