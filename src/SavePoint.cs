/*
 * When the player enters its trigger, it shows a save message, hides this point, re-enables the
 * linked points and saves to slot 0.
 */
using UnityEngine;

public class SavePoint : InteractiveObject
{
    [SerializeField]
    SavePoint[] _activateOther;

    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Player")
        {
            UISystemMesseges.inst.ShowMessage("Saving Game Progress...", 2);
            // The linked points are set to 0 before saving, so the saved state already has them
            // active.
            InitStatus(-1);
            foreach (var point in _activateOther)
                point.InitStatus(0);
            GameProgress.SaveSlot(0);
        }
    }

    /// <summary>
    /// A negative status hides the object, and zero or above shows it.
    /// </summary>
    public override void InitStatus(int status = 0)
    {
        Status = status;
        if (Status < 0)
            gameObject.SetActive(false);
        else 
            gameObject.SetActive(true);
    }
    public override string GetName()
    {
        return string.Empty;
    }

    public override Sprite GetIcon()
    {
        return null;
    }
}
