/*
 * Runs the demo as a script: it builds one DemoScene, advances the engine in fixed steps and
 * prints what the scripts changed. In order, it covers the welcome message, the far house at two
 * player positions, touching and using each object with MainQuest at 1, then the scene buttons,
 * both modal answers and a save point.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays the engine's part on the demo scene, printing what each script did.
var s = new DemoScene();
void Say(params object[] what) => Console.WriteLine(string.Join(" ", what));
int Scene() => SceneManager.GetActiveScene().buildIndex;
// 0.1 s is five frames, and every Awake and Start runs in the first of them.
Engine.Run(0.1f);
UISystemMesseges.inst.ShowMessage("Welcome", 1);
Say("App name:", s.appName.text, "| message:", s.messages.text);
Engine.Run(3);
Say("3 s on: message '" + s.messages.text + "' | far house shown", s.far.activeSelf, "| clouds offset", s.clouds.GetTextureOffset("_MainTex").x);
s.player.transform.position = new Vector3(0, 0, 60);
Engine.Run(2);
Say("60 m on: far house shown", s.far.activeSelf);
s.player.transform.position = Vector3.zero;
GameProgress.MainQuest = 1;
// The radio is touched three times so its offered action can change as the battery is used.
foreach (var target in new[] { s.battery, s.radio, s.radio, s.radio, s.key, s.bomb })
{
	s.Touch(target);
	Say(target.name + ":", s.Actions().Select(b => b.GetComponentInChildren<UnityEngine.UI.Text>().text + " at " + b.transform.localPosition.x + "," + b.transform.localPosition.y).FirstOrDefault());
	s.Actions().FirstOrDefault()?.onClick.Invoke();
	Engine.Run(2);
	Say("  still there", (bool)target, "| inventory", string.Join(" ", s.inventar.allObjects),
		"| final scenes", Engine.objects.Count(o => o.name == s.final.name), "| compas", s.distance.text, "m at", s.compas.eulerAngles.z);
}
s.toScene1.onClick.Invoke();
Say("Scene 1 button: scene", Scene());
s.toScene2.onClick.Invoke();
Say("Scene 2 button: asks", DZModalWindow.inst.gameObject.activeSelf, "| saved bombs", PlayerPrefs.GetInt("Player_Bomb_with_a_clock"));
s.no.onClick.Invoke();
Say("  No: scene", Scene());
s.toScene2.onClick.Invoke();
s.yes.onClick.Invoke();
Say("  Yes: scene", Scene(), "| loading shown", s.loading.activeSelf);
s.Touch(s.pointA.gameObject);
Say("Save point A:", s.messages.text, "| A shown", s.pointA.gameObject.activeSelf, "| B status", s.pointB.Status);
Say("Slot 0: MainQuest", PlayerPrefs.GetInt("Slot0_MainQuest"), "| statuses", string.Join(" ", InteractiveObject.allInteractive.Select((o, i) => PlayerPrefs.GetInt("Slot0_Object" + i))));
