// One short test a job, each through the example's scenes and commands.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test gets a fresh game from Play's constructor: TrainSelect is already up after one frame
/// and the save folder is empty, so starting values are those of a first run.
/// </summary>
public class Jobs : Play
{
	[Fact]
	public void StartLoadsProgressAndKeepsOneManager ()
	{
		// With no saves, a first start writes its defaults at once: 100 gold and an unbought
		// Train04.
		Assert.Equal (100, Game.GoldAmount);
		Assert.Equal (1f, Game.MusicValue);
		Assert.Equal (250f, Game.EngineSpeedMax);
		Assert.Equal ("Ambient", Game.Source.clip.name);
		Assert.True (Game.Source.isPlaying);
		Assert.Equal ("100", Saved ("gold.xml"));
		Assert.Equal ("0\n0", Saved ("train04.xml"));
		GameManager first = Game;
		// Coming back to TrainSelect builds a second GameManager; the checks show that the kept
		// one stays and the new one is gone.
		Run ("click TrainManager.LocationSelectLoad", "frames 1", "click LocationSelect_menu.TrainSelectLoad", "frames 1");
		Assert.Same (first, Game);
		Assert.Single (Engine.Objects, o => o.GetComponent<GameManager> () != null);
	}

	[Fact]
	public void BrowsingShowsTheViewedTrain ()
	{
		// Train02 starts unbought, so the buy button and lock show and the pressed colour turns
		// red; going back to Train01 hides them and restores gray.
		Run ("click TrainManager.NextTrain", "frames 1");
		Assert.True (Find ("Train02").activeSelf && Find ("Train02Carriage").activeSelf);
		Assert.False (Find ("Train01").activeSelf);
		Assert.True (Find ("BuyButton").activeSelf && Find ("LockImage").activeSelf);
		Assert.Equal (Color.red, Find ("TrainCard").GetComponent<Button> ().colors.pressedColor);
		Assert.Equal ("SPEED: 300", Shown ("TrainSpeedText"));
		Assert.Equal ("INCOME: 75", Shown ("TrainIncomeText"));
		Assert.Equal ("      150", Shown ("TrainCostText"));
		Assert.Equal (0.3f, Find ("SpeedScroll").GetComponent<Slider> ().value, 3);
		Assert.Equal (0.15f, Find ("IncomeScroll").GetComponent<Slider> ().value, 3);
		Run ("click TrainManager.PreviousTrain", "frames 1");
		Assert.True (Find ("Train01").activeSelf);
		Assert.False (Find ("Train02").activeSelf || Find ("BuyButton").activeSelf || Find ("LockImage").activeSelf);
		Assert.Equal (Color.gray, Find ("TrainCard").GetComponent<Button> ().colors.pressedColor);
	}

	[Fact]
	public void BuyingTakesTheCostAndSaves ()
	{
		// AdmGold1000 lifts 100 gold to 1100, and Train02's shown cost of 150 leaves 950.
		Run ("click TrainManager.AdmGold1000", "click TrainManager.NextTrain", "click TrainManager.BuyTrain", "frames 1");
		Assert.Equal (1, Game.Train02Bought);
		Assert.Equal ("950", Shown ("GoldAmountText"));
		Assert.Equal ("950", Saved ("gold.xml"));
		Assert.Equal ("1\n1", Saved ("train02.xml"));
		Assert.False (Find ("BuyButton").activeSelf || Find ("LockImage").activeSelf);
	}

	[Fact]
	public void LeavingWithAnUnboughtTrainFallsBack ()
	{
		// With only 100 gold, Train02 stays unbought, so leaving while viewing it puts the game
		// back on Train01, top speed 250.
		Run ("click TrainManager.NextTrain", "click TrainManager.LocationSelectLoad", "frames 1");
		Assert.Equal ("LocationSelect", Application.loadedLevelName);
		Assert.Equal (1, Game.TrainId);
		Assert.Equal (250f, Game.EngineSpeedMax);
		Assert.Equal ("0\n0", Saved ("train02.xml"));
	}

	[Fact]
	public void LocationSelectChoosesAndLoads ()
	{
		// Location 00 starts chosen; choosing one lights its button and dims the other.
		Run ("click TrainManager.LocationSelectLoad", "frames 1");
		Assert.Equal ("Train01", Sprite ("TrainImage"));
		Assert.Equal (("Active00", "NotActive01"), (Sprite ("ButtonLoc00"), Sprite ("ButtonLoc01")));
		Run ("click LocationSelect_menu.SelectLocation01");
		Assert.Equal (("NotActive00", "Active01"), (Sprite ("ButtonLoc00"), Sprite ("ButtonLoc01")));
		Run ("click LocationSelect_menu.SelectLocation00");
		Assert.Equal (("Active00", "NotActive01"), (Sprite ("ButtonLoc00"), Sprite ("ButtonLoc01")));
		Run ("click LocationSelect_menu.TrainSelectLoad", "frames 1");
		Assert.Equal ("TrainSelect", Application.loadedLevelName);
		Enter ("01");
		Assert.Equal ("01 City", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSetTheVolumeAndSaveIt ()
	{
		Run ("click SettingsMenu.SettingsMenuOn");
		Assert.True (Find ("SettingsScreen").activeSelf);
		Assert.Equal (1f, Find ("MusicScroll").GetComponent<Slider> ().value);
		// The slider's 0.4 gives a volume of 2, yet the saved value is the slider's 0.4.
		Run ("slide MusicScroll 0.4");
		Assert.Equal (2f, Game.Source.volume, 3);
		Run ("click SettingsMenu.SettingsMenuSave");
		Assert.False (Find ("SettingsScreen").activeSelf);
		Assert.Equal ("0.4", Saved ("music.xml"));
	}

	[Fact]
	public void DrivingFollowsTheSlider ()
	{
		Enter ("00");
		Assert.NotNull (Find ("Train01(Clone)"));
		// An ad shows here, and ShowInterstitial shows only a requested one, so entering the
		// location has already requested it.
		Assert.Contains ("an interstitial ad shows", Run ("click AdManager.ShowInterstitial"));
		// Half the slider is half of 250, an engine speed of 125; 50 frames of 0.02 s make one
		// second, after which the train speed is 50/3 and the label shows 16, its whole part.
		Run ("slide SpeedSlider 0.5", "frames 50");
		Assert.Equal (125f, Game.EngineSpeed);
		Assert.Equal (50f / 3f, Game.TrainSpeed, 2);
		Assert.Equal ("SPEED: 16", Shown ("Speed_text"));
		Run ("frames 50");
		Assert.Equal ("Ambient2", Game.Source.clip.name);
		// Braking for 25 frames leaves the speed at 50/3 and brings back Ambient; a second after
		// BrakeOff it reaches 100/3.
		Run ("click Train_buttons.Brake", "frames 25");
		Assert.Equal (50f / 3f, Game.TrainSpeed, 2);
		Assert.Equal ("Ambient", Game.Source.clip.name);
		Run ("click Train_buttons.BrakeOff", "frames 50");
		Assert.Equal (100f / 3f, Game.TrainSpeed, 2);
		Assert.Contains ("sound: Click", Run ("click Train_buttons.CamChange", "frames 1"));
	}

	[Fact]
	public void EachCarStandsOnTheTrackAtItsDistance ()
	{
		Run ("click TrainManager.AdmGold1000", "click TrainManager.NextTrain", "click TrainManager.BuyTrain");
		Enter ("01");
		Run ("slide SpeedSlider 1");
		// Each car stands at the midpoint of the track points at its back, t + TrainShift, and at
		// its front, one TrainLenght further; 4400 is well past z 3500, where the City's first
		// bend begins.
		Until (() => Location.TrainZ > 4400f);
		TrainMove train = Find ("Train02(Clone)").GetComponent<TrainMove> ();
		Assert.Equal (train.t, Location.TrainZ);
		foreach (TrainMove car in new[] { train, Find ("Train02Carriage(Clone)").GetComponent<TrainMove> () }) {
			Vector3 back = Location.Path.GetPositionByDistance (car.t + car.TrainShift);
			Vector3 front = Location.Path.GetPositionByDistance (car.t + car.TrainShift + car.TrainLenght);
			Assert.Equal ((back.x + front.x) / 2f, car.transform.position.x, 2);
			Assert.Equal ((back.z + front.z) / 2f, car.transform.position.z, 2);
		}
		Assert.InRange (train.transform.rotation.eulerAngles.y, 300f, 360f);		//turned from 270 on the curve
		Assert.NotEqual (0f, Find ("Wheels(Clone)").transform.rotation.eulerAngles.x);
		Assert.InRange (Find ("Cam1(Clone)").transform.rotation.eulerAngles.y, 1f, 90f);
	}

	[Fact]
	public void CamerasCycle ()
	{
		Enter ("00");
		// Each camera click moves the pattern on: Cam1 with Body and Glass, then Cam2 with Cabin,
		// then Cam3 alone, then back to the start.
		string[] parts = { "Cam1", "Cam2", "Cam3", "Body", "Glass", "Cabin" };
		string Active () { return string.Concat (parts.Select (p => Find (p + "(Clone)").activeSelf ? "1" : "0")); }
		Assert.Equal ("100110", Active ());
		Run ("click Train_buttons.CamChange", "frames 1");
		Assert.Equal ("010001", Active ());
		Run ("click Train_buttons.CamChange", "frames 1");
		Assert.Equal ("001000", Active ());
		Run ("click Train_buttons.CamChange", "frames 1");
		Assert.Equal ("100110", Active ());
	}

	[Fact]
	public void CityPaysAtItsStationsAndWinsAtTheLast ()
	{
		Enter ("01");
		// StopFrom runs at full speed past a distance and brakes to a stop; each of these stops
		// pays 50, so the gold goes 100, 150, 200, then 250 at the last, where the win screen
		// stops time.
		StopFrom (2650f);
		Run ("frames 1");
		Assert.True (Find ("ScoreScreen").activeSelf);
		Assert.Equal ("+50", Shown ("ScoreScreen"));
		Assert.Equal ("150", Saved ("gold.xml"));
		Assert.Equal (2, Location.CarActivateId);
		Run ("slide SpeedSlider 1", "frames 10");
		Assert.False (Find ("ScoreScreen").activeSelf);
		StopFrom (4300f);
		Assert.True (Find ("ScoreScreen").activeSelf);
		Assert.Equal (200, Game.GoldAmount);
		StopFrom (7800f);
		Run ("frames 1");
		Assert.True (Find ("WinScreen").activeSelf);
		Assert.Equal ("    +50", Shown ("WinScreen"));
		Assert.Equal ("250", Saved ("gold.xml"));
		Assert.Equal (4, Location.CarActivateId);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void PauseReloadAndMainMenu ()
	{
		Enter ("00");
		Run ("slide SpeedSlider 1", "frames 100", "click Train_buttons.PauseOn");
		Assert.True (Find ("PauseScreen").activeSelf);
		float z = Location.TrainZ;
		Run ("frames 50");
		Assert.Equal (z, Location.TrainZ);
		Run ("click Train_buttons.PauseOff", "frames 1");
		Assert.False (Find ("PauseScreen").activeSelf);
		Assert.True (Location.TrainZ > z);
		// Range(0, 4) gives 0 to 3, and reseeding before each click replays the same draw inside
		// the script: Reload shows an ad on 0 or 1, MainMenu on 0, 1 or 2.
		for (int seed = 0; seed < 6; seed++) {			//both show an ad on the draws that their code makes
			Random.InitState (seed);
			int draw = Random.Range (0, 4);
			Random.InitState (seed);
			Assert.Equal (draw <= 1, Run ("click Train_buttons.Reload", "frames 2").Contains ("an interstitial ad shows"));
			Assert.Equal (("00 Tutorial", 0f), (Application.loadedLevelName, Location.TrainZ));
			Random.InitState (seed);
			Assert.Equal (draw <= 2, Run ("click Train_buttons.MainMenu").Contains ("an interstitial ad shows"));
			Assert.Equal ("LocationSelect", Application.loadedLevelName);
			Run ("frames 1", "click LocationSelect_menu.LocationsLoad", "frames 2");
		}
	}

	[Fact]
	public void KeysHideAndShowTheInterface ()
	{
		Enter ("00");
		// Engine.Frame clears Held at the end of each frame, so a key counts for one frame only: H
		// hides CanvasHide and U shows it again.
		Run ("key H", "frames 2");
		Assert.False (Find ("CanvasHide").activeSelf);
		Run ("key U", "frames 1");
		Assert.True (Find ("CanvasHide").activeSelf);
	}

	[Fact]
	public void TestButtonsResetAndSave ()
	{
		// No frame runs, so the click itself saves: 100 + 1000 = 1100.
		Run ("click TrainManager.AdmGold1000");
		Assert.Equal ("1100", Saved ("gold.xml"));
		// AdmLocTrains undoes the purchase of Train02, while its file keeps 1 on the first line.
		Run ("click TrainManager.NextTrain", "click TrainManager.BuyTrain", "click TrainManager.AdmLocTrains");
		Assert.Equal (0, Game.Train02Bought);
		Assert.Equal ("1\n0", Saved ("train02.xml"));
		Run ("click TrainManager.AdmGoldZero");
		Assert.Equal ("100", Saved ("gold.xml"));
	}

	[Fact]
	public void AnInterstitialShowsOnceRequested ()
	{
		// Before any request nothing prints; LoadAd marks the ad loaded at once, so a show right
		// after a request prints its id.
		Assert.DoesNotContain ("interstitial", Run ("click AdManager.ShowInterstitial"));
		Assert.Contains ("an interstitial ad shows: test-interstitial", Run ("click AdManager.RequestInterstitial", "click AdManager.ShowInterstitial"));
	}
}
