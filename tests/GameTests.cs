/*
 * xUnit tests of the scripts on the demo scene. xUnit makes a new GameTests for each test, so each
 * test gets a fresh DemoScene, whose constructor clears the earlier one. The test constructor then
 * resets MainQuest and runs five frames, so Awake and Start are done. Tests advance time with
 * Engine.Run, fire triggers with Touch and clicks with onClick.Invoke, then read UI fields,
 * PlayerPrefs and the inventory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Inventar.GOTypes;

// One class: the engine's state is static, so the tests run one by one.
public class GameTests
{
	readonly DemoScene s = new DemoScene();

	public GameTests()
	{
		GameProgress.MainQuest = 0;
		Engine.Run(0.1f);
	}

	/// <summary>
	/// Both act on the first shown action button, so a test must touch an object first.
	/// </summary>
	string Label() => s.Actions()[0].GetComponentInChildren<Text>().text;
	void Click() => s.Actions()[0].onClick.Invoke();
	int Scene() => SceneManager.GetActiveScene().buildIndex;

	[Fact]
	public void AppNameShowsProductName()
	{
		Assert.Equal(Application.productName, s.appName.text);
	}

	[Fact]
	public void FarObjectHidesAndShows()
	{
		// The far house sits 100 m away and is expected hidden after 3 s. It must show with _pivot
		// set to the player and hide again once _pivot is cleared.
		Engine.Run(3);
		Assert.False(s.far.activeSelf);
		Engine.Set(s.far.GetComponent<DZLodSystem>(), "_pivot", s.player.transform);
		Engine.Run(2);
		Assert.True(s.far.activeSelf);
		Engine.Set(s.far.GetComponent<DZLodSystem>(), "_pivot", null);
		Engine.Run(2);
		Assert.False(s.far.activeSelf);
		DZLodSystem.ForceActivateAll();
		Assert.True(s.far.activeSelf);
		s.camera.gameObject.SetActive(false);
		Engine.Run(2);
		Assert.True(s.far.activeSelf);
	}

	[Fact]
	public void CloudsScrollAndWrap()
	{
		Engine.Run(1);
		Assert.InRange(s.clouds.GetTextureOffset("_MainTex").x, 0.0105f, 0.0115f);
		// After 99.5 s more, the offset is expected to have wrapped back into [0, 0.01].
		Engine.Run(99.5f);
		Assert.InRange(s.clouds.GetTextureOffset("_MainTex").x, 0, 0.01f);
	}

	[Fact]
	public void NewerMessageOutlivesOlderTimer()
	{
		// "one" would expire at 2 s, and "two", shown at 1 s, at 3 s. At 2.5 s "two" must remain,
		// so the older timer must not clear it, and at 3.5 s the text is expected empty.
		UISystemMesseges.inst.ShowMessage("one", 2);
		Engine.Run(1);
		UISystemMesseges.inst.ShowMessage("two", 2);
		Engine.Run(1.5f);
		Assert.Equal("two", s.messages.text);
		Engine.Run(1);
		Assert.Equal("", s.messages.text);
	}

	[Fact]
	public void PickupGoesToInventory()
	{
		s.Touch(s.battery);
		Assert.Equal(("Charged_Battery", Inventar.GetIcon(Charged_Battery)), (Label(), s.Actions()[0].GetComponent<Image>().sprite));
		Click();
		Assert.Equal(1, s.inventar.allObjects[Charged_Battery]);
		// The stub's == treats a destroyed object as null, so this checks that the pickup was
		// destroyed.
		Assert.True(s.battery == null);
	}

	[Fact]
	public void RadioNeedsBatteryThenSpawnsFinalSceneOnce()
	{
		s.Touch(s.radio);
		Assert.Equal("Need Energy", Label());
		Click();
		s.inventar.AddObjects(Charged_Battery, 1);
		s.Touch(s.radio);
		Click();
		Assert.Equal(0, s.inventar.allObjects[Charged_Battery]);
		s.Touch(s.radio);
		Assert.Equal("SOS", Label());
		Click();
		// Activating again after SOS must not spawn another copy: two objects with the final
		// scene's name are the original and one copy.
		s.radio.GetComponent<RadioStationInteractive>().ActivateByInventar(s.inventar);
		Assert.Equal(2, Engine.objects.FindAll(o => o.name == s.final.name).Count);
		s.Touch(s.radio);
		Assert.Empty(s.Actions());
	}

	[Fact]
	public void PanelPlacesButtonsAndRunsOnlyTheClickedAction()
	{
		s.Touch(s.battery);
		Engine.Run(0.02f);
		// The camera is at the origin facing +z and the battery at (0, 0, 10), so the panel lands
		// at screen centre (960, 540) at depth 10, with the button at (80, -80) inside it.
		Assert.Equal((new Vector3(960, 540, 10), new Vector3(80, -80, 0)), (s.actions.position, s.Actions()[0].transform.localPosition));
		s.Touch(s.radio);
		Assert.Equal("Need Energy", Label());
		s.Touch(s.radio, false);
		Assert.Empty(s.Actions());
		int first = 0, second = 0;
		TargetActivePanel.inst.AddAction("first", new Sprite(), () => first++);
		TargetActivePanel.inst.AddAction("no icon", null, null);
		TargetActivePanel.inst.AddAction("second", new Sprite(), () => second++);
		Assert.Equal(-250, s.Actions()[1].transform.localPosition.y);
		Click();
		Assert.Equal((1, 0), (first, second));
		Assert.Empty(s.Actions());
	}

	[Fact]
	public void SceneButtonsLoadAtOnceOrOnYes()
	{
		s.toScene1.onClick.Invoke();
		Assert.Equal(1, Scene());
		s.inventar.AddObjects(Silver_Key, 1);
		s.toScene2.onClick.Invoke();
		s.no.onClick.Invoke();
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Player_Silver_Key"), Scene()));
		int answers = 0;
		DZModalWindow.inst.onChoose += result => answers++;
		s.toScene2.onClick.Invoke();
		s.yes.onClick.Invoke();
		// answers stays 0 because Show clears onChoose, which drops the handler added before the
		// click.
		Assert.Equal((0, 2, false, true), (answers, Scene(), s.toScene2.gameObject.activeSelf, s.loading.activeSelf));
	}

	[Fact]
	public void SavePointSavesAndReopensTheOther()
	{
		GameProgress.MainQuest = 1;
		s.inventar.AddObjects(Silver_Key, 2);
		s.pointA.gameObject.SendMessage("OnTriggerEnter", s.radio.GetComponent<Collider>());
		s.Touch(s.pointB.gameObject);
		Assert.True(s.pointA.gameObject.activeSelf);
		s.Touch(s.pointA.gameObject);
		Assert.Equal("Saving Game Progress...", s.messages.text);
		Assert.Equal((false, 0, true), (s.pointA.gameObject.activeSelf, s.pointB.Status, s.pointB.gameObject.activeSelf));
		Assert.Equal((1, 2), (PlayerPrefs.GetInt("Slot0_MainQuest"), PlayerPrefs.GetInt("Player_Silver_Key")));
		Assert.Equal(-1, PlayerPrefs.GetInt("Slot0_Object" + InteractiveObject.allInteractive.IndexOf(s.pointA)));
	}

	[Fact]
	public void CompasLeadsToMaxThenBombThenGate()
	{
		Engine.Run(5);
		Assert.False(s.compas.parent.gameObject.activeSelf);
		GameProgress.MainQuest = 1;
		Engine.Run(2);
		// From the origin, Max at (0, 30) is 30 m away at 90 degrees, the bomb at (20, 0) is 20 m
		// at 0, and Gate at (-40, 0) is 40 m at 180. From (-40, 0, 10), Gate is 10 m away at 270
		// and the marker is expected hidden.
		Assert.Equal(("30", 90f, true), (s.distance.text, s.compas.eulerAngles.z, s.marker.gameObject.activeSelf));
		s.inventar.AddObjects(Silver_Key, 1);
		Engine.Run(2);
		Assert.Equal(("20", 0f), (s.distance.text, s.compas.eulerAngles.z));
		s.inventar.AddObjects(Bomb_with_a_clock, 1);
		Engine.Run(2);
		Assert.Equal(("40", 180f), (s.distance.text, s.compas.eulerAngles.z));
		s.player.transform.position = new Vector3(-40, 0, 10);
		Engine.Run(0.02f);
		Assert.Equal((270f, false), (s.compas.eulerAngles.z, s.marker.gameObject.activeSelf));
	}
}
