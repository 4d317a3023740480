/*
 * Builds the demo level in code and wires it as the editor would: objects come from Make, and
 * private serialized fields are filled with Engine.Set. No script runs yet, because Awake and
 * Start wait for the first Engine.Run. Engine.NewScene first clears what an earlier DemoScene
 * left, so each instance starts from the same layout. Program and the tests use the public fields,
 * play triggers through Touch and read the offered buttons through Actions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Inventar.GOTypes;

// The scene a level would hold, built in code and wired as the editor does.
public class DemoScene
{
	public Inventar inventar;
	public GameObject player, far, battery, key, bomb, radio, final, loading;
	public Material clouds;
	public Text appName, messages, distance;
	public Button yes, no, toScene1, toScene2;
	public SavePoint pointA, pointB;
	public Transform camera, actions, compas, marker;

	/// <summary>
	/// Makes an object holding the extra types plus T, and returns its first T. The stub always
	/// adds a Transform, or a RectTransform when one is listed, so Make&lt;Transform&gt; and
	/// Make&lt;RectTransform&gt; give the object's own transform. The position is set after
	/// parenting, so x and z are world coordinates.
	/// </summary>
	static T Make<T>(string name, Transform parent, float x = 0, float z = 0, params System.Type[] more)
	{
		var o = new GameObject(name, more.Append(typeof(T)).ToArray());
		o.transform.SetParent(parent);
		o.transform.position = new Vector3(x, 0, z);
		return o.GetComponent<T>();
	}

	static GameObject Pickup(string name, float x, float z, Inventar.GOTypes type)
	{
		// The Collider is what Touch hands to the player's Inventar.
		var pickup = Make<TakeObject>(name, null, x, z, typeof(Collider));
		Engine.Set(pickup, "_goType", type);
		return pickup.gameObject;
	}

	public DemoScene()
	{
		// Destroys the root objects and the timers of any earlier DemoScene; PlayerPrefs and
		// GameProgress.MainQuest are not reset.
		Engine.NewScene();
		// Three icons, one for each GOTypes member, which Inventar.GetIcon indexes by the enum's
		// value.
		Resources.assets["GameContentAsset"] = new GameContentAsset { iconRadioStation = new(), icons = new[] { new Sprite(), new(), new() } };
		player = (inventar = Make<Inventar>("Player", null, 0, 0, typeof(Collider))).gameObject;
		player.tag = "Player";
		// As the player's child the camera moves with the player, and its tag lets Camera.main
		// find it.
		camera = Make<Camera>("Main Camera", player.transform).transform;
		camera.gameObject.tag = "MainCamera";
		far = Make<DZLodSystem>("Far House", null, 0, 100).gameObject;
		// The assignment yields the new Material, which clouds keeps.
		clouds = Make<Renderer>("Clouds", null, 0, 0, typeof(MoveCloudes)).sharedMaterial = new Material();
		battery = Pickup("Battery", 0, 10, Charged_Battery);
		key = Pickup("Key", -5, 5, Silver_Key);
		bomb = Pickup("Bomb", 20, 0, Bomb_with_a_clock);
		final = new GameObject("Final Cat Scene");
		radio = Make<Collider>("Radio", null, -10, 0, typeof(RadioStationInteractive)).gameObject;
		Engine.Set(radio.GetComponent<RadioStationInteractive>(), "_finalCatScene", final.transform);
		pointA = Make<SavePoint>("Save A", null, 0, 20, typeof(Collider));
		pointB = Make<SavePoint>("Save B", null, 0, -20, typeof(Collider));
		Engine.Set(pointA, "_activateOther", new[] { pointB });
		Engine.Set(pointB, "_activateOther", new[] { pointA });

		var canvas = Make<RectTransform>("Canvas", null);
		appName = Make<Text>("App Name", canvas, 0, 0, typeof(AppNameToText));
		messages = Make<Text>("Messages", canvas, 0, 0, typeof(UISystemMesseges));
		actions = Make<RectTransform>("Action Panel", canvas, 0, 0, typeof(TargetActivePanel));
		Make<Text>("Label", Make<Button>("Button", actions, 0, 0, typeof(RectTransform), typeof(Image)).transform);
		var modal = Make<DZModalWindow>("Modal", canvas);
		yes = Make<Button>("Yes", modal.transform);
		no = Make<Button>("No", modal.transform);
		// These fields must be set before the first Engine.Run, because Awake reads them then.
		Engine.Set(modal, "_yesBtn", yes, "_noBtn", no);
		loading = Make<Transform>("Loading", canvas).gameObject;
		loading.SetActive(false);
		toScene1 = Make<Button>("To Scene 1", canvas, 0, 0, typeof(LoadSceneBtn));
		toScene2 = Make<Button>("To Scene 2", canvas, 0, 0, typeof(LoadSceneBtn));
		Engine.Set(toScene2.GetComponent<LoadSceneBtn>(), "_sceneIndex", 2, "_activateObjOnLoad", loading);
		var help = Make<UIHelpCompas>("Compas", canvas);
		var panel = Make<Transform>("Compas Panel", help.transform);
		compas = Make<RectTransform>("Arrow", panel);
		marker = Make<RectTransform>("Marker", panel);
		distance = Make<Text>("Distance", panel);
		// Compass targets: Max at (0, 30), the bomb at (20, 0) and Gate at (-40, 0).
		Engine.Set(help, "_panel", panel, "_compas", compas, "_targetIndicator", marker, "_distanseText", distance,
			"_targetMax", Make<Transform>("Max", null, 0, 30), "_targetBomb", bomb.transform, "_targetGate", Make<Transform>("Gate", null, -40, 0));
	}

	// As physics does, both objects hear of the trigger.
	public void Touch(GameObject other, bool enter = true)
	{
		string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
		player.SendMessage(message, other.GetComponent<Collider>());
		other.SendMessage(message, player.GetComponent<Collider>());
	}

	// The shown action buttons.
	public Button[] Actions() => Enumerable.Range(0, actions.childCount).Select(actions.GetChild)
		.Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Button>()).ToArray();
}
