/*
 * Keeps the player's inventory as counts per GOTypes. Entering an InteractiveObject's trigger
 * clears TargetActivePanel and offers one button that runs that object's ActivateByInventar with
 * this inventory; leaving clears the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventar : MonoBehaviour
{
	public enum GOTypes
	{
		Bomb_with_a_clock,
		Charged_Battery,
		Silver_Key
	}

	public Dictionary<GOTypes, int> allObjects = new Dictionary<GOTypes, int>();

	public void AddObjects(GOTypes type, int count)
	{
		// A missing type counts from 0, so AddObjects(Silver_Key, 2) on an empty dictionary stores
		// 2, and a key stays when its total drops to 0.
		allObjects[type] = allObjects.GetValueOrDefault(type) + count;
	}

	public static Sprite GetIcon(GOTypes type)
	{
		return GameContentAsset.Instance.icons[(int)type];
	}

	void OnTriggerEnter(Collider c)
	{
		var obj = c.GetComponent<InteractiveObject>();
		if (obj == null)
			return;
		TargetActivePanel.inst.Clear();
		TargetActivePanel.inst.SetPosition(obj.transform.position);
		TargetActivePanel.inst.AddAction(obj.GetName(), obj.GetIcon(), () => obj.ActivateByInventar(this));
	}

	void OnTriggerExit(Collider c)
	{
		TargetActivePanel.inst.Clear();
	}
}
