/*
 * Saves progress to PlayerPrefs. SaveSlot writes MainQuest and each interactive object's Status
 * under Slot<n>_ keys indexed by list position, then calls SavePlayer, which writes the tagged
 * player's inventory as Player_<type> keys.
 */
using UnityEngine;

public static class GameProgress
{
	public static int MainQuest = 0;

	public static void SavePlayer()
	{
		foreach (var item in GameObject.FindWithTag("Player").GetComponent<Inventar>().allObjects)
			PlayerPrefs.SetInt("Player_" + item.Key, item.Value);
		PlayerPrefs.Save();
	}

	public static void SaveSlot(int slot)
	{
		string prefix = "Slot" + slot + "_";
		PlayerPrefs.SetInt(prefix + "MainQuest", MainQuest);
		for (int i = 0; i < InteractiveObject.allInteractive.Count; i++)
			PlayerPrefs.SetInt(prefix + "Object" + i, InteractiveObject.allInteractive[i].Status);
		SavePlayer();
	}
}
