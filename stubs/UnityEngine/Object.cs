// Stand-in for the Unity engine, not Unity: objects, game objects and their components, with the Awake
// call that the engine makes when a component comes alive in the scene. Only what the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate (GameObject original)
		{
			return GameObject.Copy (original, new Dictionary<GameObject, GameObject> ());
		}

		public static void Destroy (Object obj)
		{
			// Takes the object out of the scene at once; Unity destroys at the end of the frame
			// and also accepts a component, where this cast throws.
			Engine.Objects.Remove ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;					//given to DontDestroyOnLoad
		public readonly Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			if (inScene) {
				Engine.Objects.Add (this);
			}
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			Wake ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Wake ();
			return component;
		}

		public T GetComponent<T> ()
		{
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		internal bool Live ()				//active in the scene
		{
			return activeSelf && Engine.Objects.Contains (this);
		}

		private void Wake ()				//Awake, once, when live
		{
			if (!Live ()) {
				return;
			}
			foreach (Component c in components.ToArray ()) {
				if (!c.awoken) {
					c.awoken = true;
					c.Call ("Awake");
				}
			}
		}

		internal static GameObject Copy (GameObject original, Dictionary<GameObject, GameObject> copies)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copies [original] = copy;
			copy.activeSelf = original.activeSelf;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components) {
				Component part = c.Clone (copy);
				foreach (FieldInfo f in part.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (f.GetValue (part) is GameObject held && !Engine.Objects.Contains (held)) {		//the prefab's own parts come along
						f.SetValue (part, copies.TryGetValue (held, out GameObject done) ? done : Copy (held, copies));
					}
				}
				copy.components.Add (part);
			}
			copy.Wake ();
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool awoken;
		internal bool started;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			copy.awoken = false;
			copy.started = false;
			return copy;
		}

		internal void Call (string message)		//the engine's messages: Awake, Start, Update
		{
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			method?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>
	/// A plain class holding only position and rotation, unlike Unity, where Transform is a
	/// component with parent, children and scale.
	/// </summary>
	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
	}
}
