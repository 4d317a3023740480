/*
 * Shows the application's product name in this object's Text component at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppNameToText : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = Application.productName;
    }

	void Update ()
    {
	}
}
