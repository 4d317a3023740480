/*
 * Base for usable objects: each adds itself to the static allInteractive list in Awake and leaves
 * it in OnDestroy, while subclasses supply the name, the icon, the action and the Status.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class InteractiveObject : MonoBehaviour
{
	public static List<InteractiveObject> allInteractive = new List<InteractiveObject>();
	public int Status { get; protected set; }

	void Awake()
	{
		allInteractive.Add(this);
	}

	void OnDestroy()
	{
		allInteractive.Remove(this);
	}

	public virtual void ActivateByInventar(Inventar inventar)
	{
	}

	public virtual void InitStatus(int status = 0)
	{
		Status = status;
	}

	public abstract string GetName();
	public abstract Sprite GetIcon();
}
