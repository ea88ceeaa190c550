// Stand-in for the Unity engine, not Unity: the scene, its frame loop and scene loads. The host (the
// example) hands it one builder for each scene name; a prefab is held outside the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();	//builders by scene name
		public static readonly List<GameObject> Objects = new List<GameObject> ();		//the scene's objects
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode> ();			//keys down this frame
		public const float Step = 0.02f;

		public static GameObject Prefab (string name)
		{
			return new GameObject (name, false);
		}

		public static void Frame ()
		{
			Time.deltaTime = Step * Time.timeScale;
			List<Component> now = new List<Component> ();		//what is made during the frame starts on the next
			foreach (GameObject o in Objects) {
				if (o.activeSelf) {
					now.AddRange (o.components);
				}
			}
			foreach (Component c in now) {
				if (c.gameObject.Live () && !c.started) {
					c.started = true;
					c.Call ("Start");
				}
			}
			foreach (Component c in now) {
				if (c.gameObject.Live () && c.started) {
					c.Call ("Update");
				}
			}
			Held.Clear ();
		}
	}
}
