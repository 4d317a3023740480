// The Unity stand-in, continued: UI and scene loading.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public ButtonClickedEvent onClick = new();

		public class ButtonClickedEvent
		{
			Action _calls;
			public void AddListener(Action call) => _calls += call;
			public void Invoke() => _calls?.Invoke();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	// There are no scene files: loading one records its index.
	public static class SceneManager
	{
		static Scene _active;
		public static void LoadScene(int sceneBuildIndex) => _active.buildIndex = sceneBuildIndex;
		public static Scene GetActiveScene() => _active;
	}
}
