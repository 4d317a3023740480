using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays the engine's part on the demo scene and prints what each script did.
DemoScene s = DemoScene.Build();
var inventar = s.player.GetComponent<Inventar>();
void Say(params object[] what) => Console.WriteLine(string.Join(" ", what));
Engine.Run(0.1f);
Say("App name:", s.appName.text);
UISystemMesseges.inst.ShowMessage("Welcome", 1);
Say("Message:", s.messages.text);
Engine.Run(3);
Say("After 3 s, message: '" + s.messages.text + "'", "| far house shown:", s.far.activeSelf, "| clouds offset:", s.clouds.GetTextureOffset("_MainTex").x);
s.player.transform.position = new Vector3(0, 0, 60);
Engine.Run(2);
Say("Walked 60 m, far house shown:", s.far.activeSelf);
s.player.transform.position = Vector3.zero;

GameProgress.MainQuest = 1;
foreach (var target in new[] { s.battery, s.radio, s.radio, s.radio, s.key, s.bomb })
{
    s.Touch(target);
    var buttons = s.Actions();
    Say(target.name + ": panel", string.Join(", ", buttons.Select(b => b.GetComponentInChildren<UnityEngine.UI.Text>().text + " at " + b.transform.localPosition)));
    buttons.FirstOrDefault()?.onClick.Invoke();
    s.Touch(target, false);
    Engine.Run(2);
    Say("  inventory:", string.Join(" ", inventar.allObjects), "| radio status:", s.radio.GetComponent<RadioStationInteractive>().Status,
        "| final scenes:", Engine.objects.Count(o => o.name == s.final.name), "| compas:", s.distance.text, "m at", s.compas.eulerAngles.z);
}

s.toScene1.onClick.Invoke();
Say("Scene 1 button: scene", SceneManager.GetActiveScene().buildIndex);
s.toScene2.onClick.Invoke();
s.no.onClick.Invoke();
Say("Scene 2 button, No: scene", SceneManager.GetActiveScene().buildIndex);
s.toScene2.onClick.Invoke();
s.yes.onClick.Invoke();
Say("Scene 2 button, Yes: scene", SceneManager.GetActiveScene().buildIndex, "| loading shown:", s.loading.activeSelf);
s.Touch(s.pointA.gameObject);
Say("Save point A:", s.messages.text, "| A shown:", s.pointA.gameObject.activeSelf, "| B status:", s.pointB.Status);
Say("Slot 0: MainQuest", PlayerPrefs.GetInt("Slot0_MainQuest"), "| statuses", string.Join(" ", InteractiveObject.allInteractive.Select((o, i) => PlayerPrefs.GetInt("Slot0_Object" + i))));
