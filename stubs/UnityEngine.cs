// A plain stand-in for the Unity engine, not Unity: the members the scripts call, and the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.Reflection.BindingFlags;
using N = System.Numerics;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
	public string name;
	internal bool destroyed;
	public static implicit operator bool(Object o) => o is not null && !o.destroyed;
	public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
	public static bool operator !=(Object a, Object b) => !(a == b);
	internal Object Copy() => (Object)MemberwiseClone();

	public static T Instantiate<T>(T original) where T : Object
	{
		var go = original as GameObject ?? (original as Component).gameObject;
		var copy = go.CopyUnder(null);
		// The copy keeps the original's name, unlike Unity, which appends "(Clone)".
		return (T)(original == go ? (Object)copy : copy.components[go.components.IndexOf(original as Component)]);
	}

	public static void Destroy(Object obj)
	{
		// Works only on GameObjects and destroys at once, unlike Unity, which can also destroy a
		// single component and defers destruction to the end of the frame.
		var go = (GameObject)obj;
		go.transform.children.ToList().ForEach(c => Destroy(c.gameObject));
		go.transform.SetParent(null);
		foreach (var b in go.components.OfType<MonoBehaviour>())
			Engine.Call(b, "OnDestroy");
		go.components.ForEach(c => c.destroyed = true);
		go.destroyed = true;
		Engine.objects.Remove(go);
	}
}

public sealed class GameObject : Object
{
	internal List<Component> components = new();
	public string tag;
	public bool activeSelf { get; private set; } = true;
	public Transform transform => GetComponent<Transform>();
	internal bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

	/// <summary>
	/// Awake waits for the next Engine.Run frame, unlike Unity, which calls it as each component
	/// joins an active object.
	/// </summary>
	public GameObject(string name, params Type[] components)
	{
		this.name = name;
		Engine.objects.Add(this);
		var transform = components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform);
		foreach (var t in components.Except(new[] { typeof(Transform), typeof(RectTransform) }).Prepend(transform))
			this.components.Add((Component)Activator.CreateInstance(t, true));
		this.components.ForEach(c => c.gameObject = this);
	}

	// A copy's behaviours start anew; its buttons keep no runtime listeners.
	internal GameObject CopyUnder(Transform parent)
	{
		var copy = (GameObject)Copy();
		Engine.objects.Add(copy);
		copy.components = components.Select(c => (Component)c.Copy()).ToList();
		foreach (var c in copy.components)
		{
			c.gameObject = copy;
			if (c is MonoBehaviour b)
				b.awoken = b.started = false;
			if (c is UI.Button button)
				button.onClick = new UI.Button.ButtonClickedEvent();
		}
		copy.transform.children = new();
		copy.transform.SetParent(parent);
		transform.children.ForEach(c => c.gameObject.CopyUnder(copy.transform));
		return copy;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// Only sets the flag, with no OnEnable or OnDisable message, unlike Unity.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;
	/// <summary>
	/// An undefined tag gives null in this stub, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

	public void SendMessage(string methodName, object value)
	{
		foreach (var b in components.OfType<MonoBehaviour>().ToList())
			Engine.Call(b, methodName, value);
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() => transform.children.Aggregate(GetComponent<T>(), (found, child) => found != null ? found : child.GetComponentInChildren<T>());
}

public class Transform : Component
{
	internal List<Transform> children = new();
	public Vector3 localPosition, localScale = Vector3.one, eulerAngles;
	public Transform parent { get; private set; }
	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];

	public Vector3 position
	{
		// Adds only the parent's position, unlike Unity, which also applies the parent's rotation
		// and scale.
		get => parent == null ? localPosition : parent.position + localPosition;
		set => localPosition = parent == null ? value : value - parent.position;
	}

	public void SetParent(Transform p)
	{
		var keep = position;
		parent?.children.Remove(this);
		parent = p;
		p?.children.Add(this);
		position = keep;
	}

	public Vector3 InverseTransformPoint(Vector3 point)
	{
		var e = eulerAngles * (MathF.PI / 180);
		return N.Vector3.Transform(point - position, N.Quaternion.Inverse(N.Quaternion.CreateFromYawPitchRoll(e.y, e.x, e.z)));
	}
}

public class RectTransform : Transform { }

public class Camera : Component
{
	public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

	// A 1920x1080 screen, 60 degrees high.
	public Vector3 WorldToScreenPoint(Vector3 point)
	{
		var p = transform.InverseTransformPoint(point);
		float f = 540 / MathF.Tan(MathF.PI / 6);
		return new(960 + p.x / p.z * f, 540 + p.y / p.z * f, p.z);
	}
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static readonly Vector3 zero = default, one = new(1, 1, 1), right = new(1, 0, 0), up = new(0, 1, 0), forward = new(0, 0, 1);
	public float magnitude => ((N.Vector3)this).Length();
	public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
	public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
	public static Vector3 operator *(Vector3 a, float k) => (N.Vector3)a * k;
	public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
	public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public void Normalize() => this = magnitude > 1e-5f ? (N.Vector3)this / magnitude : zero;
	public static float Angle(Vector3 from, Vector3 to) => MathF.Acos(Math.Clamp(N.Vector3.Dot(from, to) / (from.magnitude * to.magnitude), -1, 1)) * 180 / MathF.PI;
}

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public static class Random
{
	public static float value => System.Random.Shared.NextSingle();
}

public class Material : Object
{
	Dictionary<string, Vector2> _offsets = new();
	public void SetTextureOffset(string property, Vector2 offset) => _offsets[property] = offset;
	public Vector2 GetTextureOffset(string property) => _offsets.GetValueOrDefault(property);
}

public class Renderer : Component
{
	public Material sharedMaterial;
}

public class Collider : Component { }

public class Sprite : Object { }

public class ScriptableObject : Object { }

public static class Resources
{
	// The host's part: what a build puts in Resources.
	public static readonly Dictionary<string, Object> assets = new();
	public static T Load<T>(string path) where T : Object => assets.GetValueOrDefault(path) as T;
}

public static class Application
{
	public static string productName => Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyProductAttribute>()?.Product;
}

public static class PlayerPrefs
{
	static readonly Dictionary<string, int> values = new();
	public static void SetInt(string key, int value) => values[key] = value;
	public static int GetInt(string key) => values.GetValueOrDefault(key);
	/// <summary>
	/// Writes nothing, so values last only while the process runs, unlike Unity, which stores them
	/// on disk.
	/// </summary>
	public static void Save() { }
}

public class MonoBehaviour : Component
{
	internal bool awoken, started;
	public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
	public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.timers.Add(new Engine.Timer(this, methodName, repeatRate) { due = Engine.time + time });
	public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.target == this && t.method == methodName);
}

// The host's part, as the Unity player plays a scene.
public static class Engine
{
	public static readonly List<GameObject> objects = new();
	internal static readonly List<Timer> timers = new();
	internal static double time;
	internal record Timer(MonoBehaviour target, string method, float rate) { public double due; }

	public static void NewScene()
	{
		objects.Where(o => o.transform.parent == null).ToList().ForEach(Object.Destroy);
		timers.Clear();
	}

	// Fills serialized fields: name, value, name, value...
	public static void Set(Object target, params object[] fieldsAndValues)
	{
		for (int i = 0; i < fieldsAndValues.Length; i += 2)
			target.GetType().GetField((string)fieldsAndValues[i], Instance | NonPublic).SetValue(target, fieldsAndValues[i + 1]);
	}

	// 50 frames a second; timers go on while their object is inactive.
	public static void Run(float seconds)
	{
		for (int n = (int)Math.Round(seconds * 50); n > 0; n--, time += 0.02)
		{
			var all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			bool live(MonoBehaviour b) => b && b.gameObject.activeInHierarchy;
			foreach (var b in all.Where(b => !b.awoken && live(b)))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (var b in all.Where(b => !b.started && live(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var name in new[] { "FixedUpdate", "Update" })
				foreach (var b in all.Where(live))
					Call(b, name);
			foreach (var t in timers.Where(t => t.due <= time + 1e-4).ToList())
				if (timers.Contains(t) && t.target)
				{
					if (t.rate > 0)
						t.due += t.rate;
					else
						timers.Remove(t);
					Call(t.target, t.method);
				}
		}
	}

	// Reaches private methods of the class or its bases, most-derived first.
	internal static void Call(MonoBehaviour b, string name, object arg = null)
	{
		for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			if (t.GetMethod(name, Instance | Public | NonPublic | DeclaredOnly) is MethodInfo m)
			{
				m.Invoke(b, DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
				return;
			}
	}
}
