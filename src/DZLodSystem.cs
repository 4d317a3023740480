/*
 * Hides this object when the main camera is farther than a set distance from a pivot, checking
 * every two seconds. A shared static list holds every started instance so ForceActivateAll can
 * reactivate them all at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class DZLodSystem : MonoBehaviour
{
    [SerializeField]
    Transform _pivot;
    [SerializeField]
    bool _checkRigidbody;
    [SerializeField]
    private float _distance = 50;
    private static List<DZLodSystem> allLods = new List<DZLodSystem>();

    public static void ForceActivateAll()
    {
        foreach (var item in allLods)
            item.ForceActivate();
    }
    public void ForceActivate()
    {
        gameObject.SetActive(true);
    }
    void Start()
    {
        // The random start delay of 2 to 3 seconds staggers the first checks of many instances.
        InvokeRepeating("Work", 2 + Random.value, 2);
        allLods.Add(this);
    }

    private void OnDestroy()
    {
        allLods.Remove(this);
    }

    void Work()
    {
        // With no main camera the object is kept visible.
        if (Camera.main == null)
        {
            gameObject.SetActive(true);
            return;
        }
        float dis = 0;
        if (_pivot)
            dis = Vector3.Distance(Camera.main.transform.position, _pivot.position);
        else
            dis = Vector3.Distance(Camera.main.transform.position, transform.position);

        // For example, a camera 60 units away with the default distance of 50 hides the object.
        if (dis > _distance)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
