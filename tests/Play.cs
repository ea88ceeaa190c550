// Each test starts the game anew from a new save folder and plays it through the example's scenes and
// commands, as a player would.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly string Saves = Directory.CreateTempSubdirectory ("trains").FullName;
	private readonly StringWriter output = new StringWriter ();
	private readonly TextWriter console = Console.Out;

	protected Play ()
	{
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", Saves);
		Console.SetOut (output);
		Start ();
	}

	protected static GameManager Game { get { return GameManager.Instance; } }
	protected static LocationManager Location { get { return LocationManager.Instance; } }

	protected void Start ()			//a new start: the engine's scene and the scripts' statics as the program finds them
	{
		Engine.Objects.Clear ();
		Time.timeScale = 1f;
		GameManager.Instance = null;
		AdManager.Instance = null;
		LocationManager.Instance = null;
		Train_buttons.Instance = null;
		TrainMove.Instance = null;
		Program.Start ();
	}

	protected string Run (params string[] lines)		//what the commands print; none fails
	{
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines) {
			Program.Run (line);
		}
		Assert.DoesNotContain ("error:", output.ToString ());
		return output.ToString ();
	}

	protected static GameObject Find (string name) { return Engine.Objects.Find (o => o.name == name); }
	protected static string Shown (string name) { return Find (name).GetComponent<Text> ().text; }
	protected static string Sprite (string name) { return Find (name).GetComponent<Image> ().sprite.name; }
	protected string Saved (string file) { return File.ReadAllText (Path.Combine (Saves, file)).Trim (); }

	protected void Until (Func<bool> done)
	{
		for (int i = 0; !done (); i++) {
			Assert.True (i < 20000, "never came");
			Run ("frames 1");
		}
	}

	protected void Enter (string location)			//from train select
	{
		Run ("click TrainManager.LocationSelectLoad", "frames 1", "click LocationSelect_menu.SelectLocation" + location, "click LocationSelect_menu.LocationsLoad", "frames 2");
	}

	protected void StopFrom (float z)				//full speed to z, then brakes to a stop
	{
		Run ("slide SpeedSlider 1");
		Until (() => Location.TrainZ >= z);
		Run ("slide SpeedSlider 0", "click Train_buttons.Brake");
		Until (() => Game.TrainSpeed == 0);
		Run ("click Train_buttons.BrakeOff");
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		Directory.Delete (Saves, true);
	}
}
