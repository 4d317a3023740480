/*
 * Shows a text message for a set number of seconds, then clears it. A new message cancels the
 * pending clear and restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISystemMesseges : MonoBehaviour
{
    Text _textField;

    public static UISystemMesseges inst = null;
	void Awake()
    {
        inst = this;
        _textField = GetComponent<Text>();
    }

    public void ShowMessage(string text, float time)
    {
        CancelInvoke("ClearText");
        _textField.text = text;
        Invoke("ClearText", time);
    }

    void ClearText()
    {
        _textField.text = string.Empty;
    }
}
