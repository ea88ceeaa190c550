// The start: does Unity's part for the game's scripts. It hands the engine stand-in a builder for each
// scene, loads "TrainSelect", then runs the commands of standard input, one a line:
// click Type.Method, slide Object value, key K, frames N, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Start ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			Run (line);
		}
	}

	public static void Start ()		//the first scene, up after its first frame
	{
		Scenes.Register ();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("TrainSelect");
		Engine.Frame ();
	}

	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		try {
			switch (words [0]) {
			case "click": Click (words [1]); break;
			case "slide": Slide (words [1], float.Parse (words [2], CultureInfo.InvariantCulture)); break;
			case "key": Engine.Held.Add (Enum.Parse<KeyCode> (words [1])); break;
			case "frames":
				for (int i = int.Parse (words [1]); i > 0; i--) {
					Engine.Frame ();
				}
				break;
			case "show": Show (); break;
			default: throw new ArgumentException ("no command " + words [0]);
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + e.Message);
		}
	}

	static void Click (string target)		//as the button wired to that method would
	{
		string[] name = target.Split ('.');
		Component component = Engine.Objects.SelectMany (o => o.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == name [0])
			?? throw new ArgumentException ("no " + name [0] + " in the scene");
		MethodInfo method = component.GetType ().GetMethod (name [1]) ?? throw new ArgumentException ("no method " + target);
		method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	static void Slide (string name, float value)		//sets the slider and runs the handler wired to it
	{
		Slider slider = Engine.Objects.FirstOrDefault (o => o.name == name)?.GetComponent<Slider> ()
			?? throw new ArgumentException ("no slider " + name);
		slider.value = value;
		slider.onValueChanged?.Invoke ();
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName);
		foreach (GameObject o in Engine.Objects) {
			string line = Value (o) + " at " + o.transform.position + " heading " + o.transform.rotation.eulerAngles.y.ToString (CultureInfo.InvariantCulture);
			foreach (Component c in o.GetComponents<Component> ()) {
				line += " | " + c.GetType ().Name + string.Concat (c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Select (f => " " + f.Name + "=" + Value (f.GetValue (c))));
			}
			Console.WriteLine (line);
		}
	}

	static string Value (object value)
	{
		switch (value) {
		case null: return "none";
		case GameObject o: return o.name + (o.activeSelf ? " (on)" : " (off)");
		case Text t: return "\"" + t.text + "\"";
		case Image i: return Value (i.sprite);
		case Slider s: return Value (s.value);
		case Component c: return c.gameObject.name;
		case UnityEngine.Object o: return o.name;
		case ColorBlock b: return "pressed " + b.pressedColor;
		case Delegate d: return d.Method.Name;
		case Array a: return a.Length + " points";
		case IFormattable f: return f.ToString (null, CultureInfo.InvariantCulture);
		default: return value.ToString ();
		}
	}
}
