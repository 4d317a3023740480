using UnityEngine;

public class GameContentAsset : ScriptableObject
{
	public Sprite iconRadioStation;
	// One icon for each Inventar.GOTypes, in its order.
	public Sprite[] icons;

	static GameContentAsset _instance;
	public static GameContentAsset Instance
	{
		get
		{
			if (_instance == null)
				_instance = Resources.Load<GameContentAsset>("GameContentAsset");
			return _instance;
		}
	}
}
