// Does Unity's part for the game's scripts: for each scene that they load, builds in code just the
// objects and fields that they reference (art is blank), and the train prefabs that GameManager holds.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside SceneManager.LoadScene after the unkept objects are removed, so every
/// object it makes with new GameObject joins the new scene, while objects made through
/// Engine.Prefab stay out of it until Instantiate copies them.
/// </summary>
public static class Scenes
{
	//tracks: cubic Bézier segments in a chain, three points each after the first; both run past the line's end
	static readonly Vector3[] Tutorial = { P (0, 0), P (0, 1000), P (0, 2000), P (0, 3000), P (0, 3400), P (400, 3800), P (800, 3800) };
	/// <summary>
	/// Thirteen points make four segments, since (13 - 1) / 3 = 4, and the Tutorial's seven make
	/// two; BezierPath.Measure uses only the first 3n + 1 points of an array, so any extra point
	/// would be left out.
	/// </summary>
	static readonly Vector3[] City = { P (0, 0), P (0, 1000), P (0, 2000), P (0, 3000), P (0, 3500), P (500, 4000), P (1000, 4000),
		P (2000, 4000), P (3000, 4000), P (4000, 4000), P (4500, 4000), P (5000, 4500), P (5000, 5000) };

	/// <summary>
	/// Must run before the first LoadScene, which looks the name up in Engine.Scenes and throws on
	/// a name that is not registered here.
	/// </summary>
	public static void Register ()
	{
		Engine.Scenes ["TrainSelect"] = TrainSelect;
		Engine.Scenes ["LocationSelect"] = LocationSelect;
		Engine.Scenes ["00 Tutorial"] = () => Location (Tutorial);
		Engine.Scenes ["01 City"] = () => Location (City);
	}

	static void TrainSelect ()
	{
		// The object gets its AudioSource before GameManager is added; Awake runs inside
		// AddComponent on a live object, so it sees every field below still unset, and only Start
		// on the next frame sees them.
		GameManager game = With<AudioSource> ("GameManager").gameObject.AddComponent<GameManager> ();
		game.SoundClick = Asset<AudioClip> ("Click");
		game.SoundAmbient = Asset<AudioClip> ("Ambient");
		game.SoundAmbient2 = Asset<AudioClip> ("Ambient2");
		// The shift is a car's distance ahead of the train's position along the track: Train02's
		// locomotive at 22 runs in front of its carriage at 0, leaving 2 between cars 20 long, and
		// Train04's three cars sit at 44, 22 and 0.
		game.Train01 = Car ("Train01", 0f, true);
		game.Train02 = Car ("Train02", 22f, true);
		game.Train02Carriage = Car ("Train02Carriage", 0f, false);
		game.Train03 = Car ("Train03", 0f, true);
		game.Train04Carriage1 = Car ("Train04Carriage1", 44f, true);
		game.Train04Carriage2 = Car ("Train04Carriage2", 22f, false);
		game.Train04Carriage3 = Car ("Train04Carriage3", 0f, false);
		// TrainSelect loads again on each return from LocationSelect, making a new AdManager each
		// time; its Awake finds the kept Instance and destroys the new object, so only the first
		// one's id stays in use.
		With<AdManager> ("AdManager").InterstitialId = "test-interstitial";

		TrainManager trains = With<TrainManager> ("TrainManager");
		trains.AmountOfTrains = 5;
		// Bare objects with no components, made inactive, for TrainManager to switch on and off as
		// the viewed train changes.
		trains.Train01 = Hidden ("Train01");
		trains.Train02 = Hidden ("Train02");
		trains.Train02Carriage = Hidden ("Train02Carriage");
		trains.Train03 = Hidden ("Train03");
		trains.Train04Carriage1 = Hidden ("Train04Carriage1");
		trains.Train04Carriage2 = Hidden ("Train04Carriage2");
		trains.Train04Carriage3 = Hidden ("Train04Carriage3");
		trains.TrainComingSoon = Hidden ("TrainComingSoon");
		trains.TextComingSoon = Hidden ("TextComingSoon");
		trains.BuyButton = Hidden ("BuyButton");
		trains.LockImage = Hidden ("LockImage");
		trains.Button = With<Button> ("TrainCard");
		trains.SpeedScroll = With<Slider> ("SpeedScroll").gameObject;
		trains.IncomeScroll = With<Slider> ("IncomeScroll").gameObject;
		// Labels take no field: they are reached only by object name, by the show command and the
		// tests.
		Label<GoldAmountText> ("GoldAmountText");
		Label<TrainSpeedText> ("TrainSpeedText");
		Label<TrainIncomeText> ("TrainIncomeText");
		Label<TrainCostText> ("TrainCostText");

		SettingsMenu settings = With<SettingsMenu> ("SettingsMenu");
		settings.MusicScroll = With<Slider> ("MusicScroll").gameObject;
		// The slide command sets the value and then calls this handler, so MusicChange takes no
		// arguments to fit Action.
		settings.MusicScroll.GetComponent<Slider> ().onValueChanged = settings.MusicChange;
		settings.SettingsScreen = Hidden ("SettingsScreen");
	}

	static void LocationSelect ()
	{
		LocationSelect_menu menu = With<LocationSelect_menu> ("LocationSelect_menu");
		menu.ButtonLoc00 = With<Image> ("ButtonLoc00").gameObject;
		menu.ButtonLoc01 = With<Image> ("ButtonLoc01").gameObject;
		menu.NotActive00 = Asset<Sprite> ("NotActive00");
		menu.Active00 = Asset<Sprite> ("Active00");
		menu.NotActive01 = Asset<Sprite> ("NotActive01");
		menu.Active01 = Asset<Sprite> ("Active01");
		TrainSelect_Image image = With<Image> ("TrainImage").gameObject.AddComponent<TrainSelect_Image> ();
		image.Train01 = Asset<Sprite> ("Train01");
		image.Train02 = Asset<Sprite> ("Train02");
		image.Train03 = Asset<Sprite> ("Train03");
		image.Train04 = Asset<Sprite> ("Train04");
		Label<GoldAmountText> ("GoldAmountText");
	}

	/// <summary>
	/// Every location gets the same objects and only the track differs; fields are set after each
	/// AddComponent, so the scripts' Awake sees them unset.
	/// </summary>
	static void Location (Vector3[] track)
	{
		BezierPath path = With<BezierPath> ("BezierPath");
		path.Points = track;
		LocationManager location = With<LocationManager> ("LocationManager");
		location.Path = path;
		// A bare active object in the scene, for the H and U keys to switch off and on.
		location.CanvasHide = new GameObject ("CanvasHide");
		Train_buttons buttons = With<Train_buttons> ("Train_buttons");
		// The win and score screens start inactive, so their TrainIncomeText gets no Awake until
		// shown, and these flags are already set by then.
		TrainIncomeText win = Label<TrainIncomeText> ("WinScreen", false);
		win.IsMainMenu = false;
		win.IsWinScreen = true;
		buttons.WinScreen = win.gameObject;
		buttons.LoseScreen = Hidden ("LoseScreen");
		buttons.PauseScreen = Hidden ("PauseScreen");
		TrainIncomeText score = Label<TrainIncomeText> ("ScoreScreen", false);
		score.IsMainMenu = false;
		buttons.ScoreScreen = score.gameObject;
		buttons.SpeedSlider = With<Slider> ("SpeedSlider");
		// Wired like the music slider: SpeedChange takes no arguments.
		buttons.SpeedSlider.onValueChanged = buttons.SpeedChange;
		Label<Speed_text> ("Speed_text");
		Label<GoldAmountText> ("GoldAmountText");
	}

	/// <summary>
	/// Every car is 20 long; only locomotives get the drive, camera and cabin parts, of which Cam2,
	/// Cam3 and Cabin start inactive, matching the 100110 start in the camera test.
	/// </summary>
	static GameObject Car (string name, float shift, bool locomotive)		//a prefab: one car with TrainMove
	{
		// A prefab is not in the scene, so AddComponent wakes nothing here: TrainMove's Awake
		// first runs on the copy that Instantiate puts in the scene.
		TrainMove move = Engine.Prefab (name).AddComponent<TrainMove> ();
		move.TrainLenght = 20f;
		move.TrainShift = shift;
		if (locomotive) {
			move.IsTrain = true;
			move.Screw = Engine.Prefab ("Wheels");
			move.Cam1 = Engine.Prefab ("Cam1");
			move.Cam2 = Part ("Cam2");
			move.Cam3 = Part ("Cam3");
			move.Body = Engine.Prefab ("Body");
			move.Glass = Engine.Prefab ("Glass");
			move.Cabin = Part ("Cabin");
		}
		return move.gameObject;
	}

	static GameObject Part (string name)
	{
		GameObject part = Engine.Prefab (name);
		part.SetActive (false);
		return part;
	}

	static GameObject Hidden (string name)
	{
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}

	/// <summary>
	/// On an inactive object the component's Awake waits until SetActive(true).
	/// </summary>
	static T With<T> (string name, bool active = true) where T : Component, new ()
	{
		GameObject made = new GameObject (name);
		made.SetActive (active);
		return made.AddComponent<T> ();
	}

	static T Label<T> (string name, bool active = true) where T : Component, new ()		//a script that writes to its Text
	{
		return With<Text> (name, active).gameObject.AddComponent<T> ();
	}

	/// <summary>
	/// Holds only a name, so the tests compare sprites and clips by their names.
	/// </summary>
	static T Asset<T> (string name) where T : Object, new ()
	{
		return new T { name = name };
	}

	/// <summary>
	/// Tracks lie flat, with x and z on the ground and y always 0.
	/// </summary>
	static Vector3 P (float x, float z)
	{
		return new Vector3 (x, 0f, z);
	}
}
