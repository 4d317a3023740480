/*
 * A pickup that adds its count of one item type to the activating inventory and then destroys
 * itself. Its name is the enum value's text, and its icon comes from the inventory's icon lookup.
 */
using UnityEngine;

public class TakeObject : InteractiveObject
{
    [SerializeField]
    Inventar.GOTypes _goType = Inventar.GOTypes.Bomb_with_a_clock;
    [SerializeField]
    int count = 1;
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
        inventar.AddObjects(_goType, count);
        Destroy(gameObject);
    }

    public override string GetName ()
    {
        return _goType.ToString();
    }

    public override Sprite GetIcon()
    {
        return Inventar.GetIcon(_goType);
    }
}
