/*
 * Steps a radio station through statuses when it is activated. At status 0 it needs a charged
 * battery, takes one from the inventory and moves to 1. At status 1 it spawns the final scene
 * object and moves to 2, after which activation does nothing. Its name and icon follow the same
 * status.
 */
using UnityEngine;

public class RadioStationInteractive : InteractiveObject
{
    [SerializeField]
    Transform _finalCatScene;
    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public override void ActivateByInventar(Inventar inventar)
    {
        switch (Status)
        {
            case 0:
                // A missing entry or a zero count leaves the status unchanged.
                if (!inventar.allObjects.ContainsKey(Inventar.GOTypes.Charged_Battery) || inventar.allObjects[Inventar.GOTypes.Charged_Battery] == 0)
                    return;

                inventar.AddObjects(Inventar.GOTypes.Charged_Battery, -1);
                Status = 1;
                break;
            case 1:
                Instantiate(_finalCatScene);
                Status = 2;
                break;
            default:
                return;
        }
    }

    public override string GetName ()
    {
        switch (Status)
        {
            case 0:
                return "Need Energy";
            case 1:
                return "SOS";
            // Past status 1 the station has an empty name and, below, a null icon.
            default:
                return string.Empty;
        }
    }

    public override Sprite GetIcon()
    {
        switch (Status)
        {
            case 0:
                return Inventar.GetIcon(Inventar.GOTypes.Charged_Battery); 
            case 1:
                return GameContentAsset.Instance.iconRadioStation;
            default:
                return null;
        }
    }
}
