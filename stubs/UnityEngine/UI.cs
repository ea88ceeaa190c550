// Stand-in for the Unity engine's UI and scene loading, not Unity: only what the scripts call.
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

	public class Slider : Component
	{
		public float value;
		public Action onValueChanged;		//the handler that the scene wires to it
	}

	public class Button : Component
	{
		public ColorBlock colors;
	}

	public struct ColorBlock
	{
		public Color pressedColor;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)		//all but the kept objects go, then the scene is built
		{
			Action build = Engine.Scenes [sceneName];
			Engine.Objects.RemoveAll (o => !o.kept);
			Application.loadedLevelName = sceneName;
			build ();
		}
	}
}
