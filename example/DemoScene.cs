using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The scene a level would hold, built in code and wired as the editor does.
public class DemoScene
{
    public GameObject player, far, battery, key, bomb, radio, final, loading;
    public Material clouds;
    public Text appName, messages, distance;
    public Button yes, no, toScene1, toScene2;
    public SavePoint pointA, pointB;
    public Transform camera, actions, compas, marker;

    static T Make<T>(string name, Transform parent, float x = 0, float z = 0, params Type[] more)
    {
        var o = new GameObject(name, more.Append(typeof(T)).ToArray());
        o.transform.SetParent(parent);
        o.transform.position = new Vector3(x, 0, z);
        return o.GetComponent<T>();
    }

    static GameObject Pickup(string name, float x, float z, Inventar.GOTypes type)
    {
        var pickup = Make<TakeObject>(name, null, x, z, typeof(Collider));
        Engine.Set(pickup, "_goType", type);
        return pickup.gameObject;
    }

    public static DemoScene Build()
    {
        Engine.NewScene();
        var asset = ScriptableObject.CreateInstance<GameContentAsset>();
        asset.iconRadioStation = new Sprite();
        asset.icons = new[] { new Sprite(), new Sprite(), new Sprite() };
        Resources.assets["GameContentAsset"] = asset;

        var s = new DemoScene();
        s.player = Make<Inventar>("Player", null, 0, 0, typeof(Collider)).gameObject;
        s.player.tag = "Player";
        s.camera = Make<Camera>("Main Camera", s.player.transform).transform;
        s.camera.gameObject.tag = "MainCamera";
        s.far = Make<DZLodSystem>("Far House", null, 0, 100).gameObject;
        s.clouds = Make<Renderer>("Clouds", null, 0, 0, typeof(MoveCloudes)).sharedMaterial = new Material();
        s.battery = Pickup("Battery", 0, 10, Inventar.GOTypes.Charged_Battery);
        s.key = Pickup("Key", -5, 5, Inventar.GOTypes.Silver_Key);
        s.bomb = Pickup("Bomb", 20, 0, Inventar.GOTypes.Bomb_with_a_clock);
        s.final = new GameObject("Final Cat Scene");
        var radio = Make<RadioStationInteractive>("Radio", null, -10, 0, typeof(Collider));
        Engine.Set(radio, "_finalCatScene", s.final.transform);
        s.radio = radio.gameObject;
        s.pointA = Make<SavePoint>("Save A", null, 0, 20, typeof(Collider));
        s.pointB = Make<SavePoint>("Save B", null, 0, -20, typeof(Collider));
        Engine.Set(s.pointA, "_activateOther", new[] { s.pointB });
        Engine.Set(s.pointB, "_activateOther", new[] { s.pointA });

        var canvas = Make<RectTransform>("Canvas", null);
        s.appName = Make<Text>("App Name", canvas, 0, 0, typeof(AppNameToText));
        s.messages = Make<Text>("Messages", canvas, 0, 0, typeof(UISystemMesseges));
        s.actions = Make<TargetActivePanel>("Action Panel", canvas, 0, 0, typeof(RectTransform)).transform;
        Make<Text>("Label", Make<Button>("Button", s.actions, 0, 0, typeof(RectTransform), typeof(Image)).transform);
        var modal = Make<DZModalWindow>("Modal", canvas);
        s.yes = Make<Button>("Yes", modal.transform);
        s.no = Make<Button>("No", modal.transform);
        Engine.Set(modal, "_yesBtn", s.yes, "_noBtn", s.no);
        s.loading = Make<Transform>("Loading", canvas).gameObject;
        s.loading.SetActive(false);
        s.toScene1 = Make<Button>("To Scene 1", canvas, 0, 0, typeof(LoadSceneBtn));
        s.toScene2 = Make<Button>("To Scene 2", canvas, 0, 0, typeof(LoadSceneBtn));
        Engine.Set(s.toScene2.GetComponent<LoadSceneBtn>(), "_sceneIndex", 2, "_activateObjOnLoad", s.loading);
        var help = Make<UIHelpCompas>("Compas", canvas);
        var panel = Make<Transform>("Compas Panel", help.transform);
        s.compas = Make<RectTransform>("Arrow", panel);
        s.marker = Make<RectTransform>("Marker", panel);
        s.distance = Make<Text>("Distance", panel);
        Engine.Set(help, "_panel", panel, "_compas", s.compas, "_targetIndicator", s.marker, "_distanseText", s.distance,
            "_targetMax", Make<Transform>("Max", null, 0, 30), "_targetBomb", s.bomb.transform, "_targetGate", Make<Transform>("Gate", null, -40, 0));
        return s;
    }

    // What physics sends to both objects as the player walks into or out of a trigger.
    public void Touch(GameObject other, bool enter = true)
    {
        string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
        player.SendMessage(message, other.GetComponent<Collider>());
        other.SendMessage(message, player.GetComponent<Collider>());
    }

    // The action panel's buttons that are shown.
    public Button[] Actions() => Enumerable.Range(0, actions.childCount).Select(actions.GetChild)
        .Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Button>()).ToArray();
}
