// The rules that the jobs rest on, related cases grouped.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game through Run strings such as "click Type.Method", "frames n" and "slide
/// Name value", then checks Game fields, active objects and the text of saved files.
/// </summary>
public class Rules : Play
{
	[Fact]
	public void BrowsingWrapsAroundBothWays ()
	{
		// From the starting train, PreviousTrain wraps to id 5, which shows as coming soon and
		// locked, with no buy button.
		Run ("click TrainManager.PreviousTrain", "frames 1");
		Assert.Equal (5, Game.TrainId);
		Assert.True (Find ("TrainComingSoon").activeSelf && Find ("TextComingSoon").activeSelf && Find ("LockImage").activeSelf);
		Assert.False (Find ("Train01").activeSelf || Find ("BuyButton").activeSelf);
		// NextTrain from id 5 wraps back to 1, so both ends of the range join.
		Run ("click TrainManager.NextTrain", "frames 1");
		Assert.Equal (1, Game.TrainId);
		Assert.True (Find ("Train01").activeSelf);
		Assert.False (Find ("TrainComingSoon").activeSelf || Find ("LockImage").activeSelf);
	}

	[Fact]
	public void BuyingWithoutEnoughGoldChangesNothing ()
	{
		// With 100 gold the purchase of train 2 fails, so neither the flag nor train02.xml changes
		// and the buy button stays.
		Run ("click TrainManager.NextTrain", "click TrainManager.BuyTrain");
		Assert.Equal ((0, 100), (Game.Train02Bought, Game.GoldAmount));
		Assert.Equal ("0\n0", Saved ("train02.xml"));
		Assert.True (Find ("BuyButton").activeSelf);
	}

	[Fact]
	public void LeavingKeepsABoughtTrainAndDropsComingSoon ()
	{
		Run ("click TrainManager.AdmGold1000", "click TrainManager.NextTrain", "click TrainManager.BuyTrain", "click TrainManager.LocationSelectLoad", "frames 1");
		Assert.Equal (2, Game.TrainId);
		Assert.Equal ("1\n1", Saved ("train02.xml"));
		Run ("click LocationSelect_menu.TrainSelectLoad", "frames 1");
		// Three steps from train 2 land on coming soon; leaving there keeps train 2 and its 300
		// top speed.
		Run ("click TrainManager.NextTrain", "click TrainManager.NextTrain", "click TrainManager.NextTrain", "click TrainManager.LocationSelectLoad");
		Assert.Equal ((2, 300f), (Game.TrainId, Game.EngineSpeedMax));
	}

	[Fact]
	public void SavedProgressIsReadBackOnTheNextStart ()
	{
		Run ("click TrainManager.AdmGold1000", "click TrainManager.NextTrain", "click TrainManager.BuyTrain", "click TrainManager.LocationSelectLoad");
		Run ("click LocationSelect_menu.TrainSelectLoad", "frames 1", "click SettingsMenu.SettingsMenuOn", "slide MusicScroll 0.4", "click SettingsMenu.SettingsMenuSave");
		Start ();
		// 1100 gold minus the purchase gives 950, and the 0.4 music value survives the restart.
		Assert.Equal ((950, 0.4f, 1, 2, 300f), (Game.GoldAmount, Game.MusicValue, Game.Train02Bought, Game.TrainId, Game.EngineSpeedMax));
		Assert.True (Find ("Train02").activeSelf);
	}

	[Fact]
	public void TutorialWinsAtTheFarmOrASlowEndAndCrashesAFastOne ()
	{
		Enter ("00");
		// Stopping from 3550 at the farm wins and pays 50 gold (100 to 150), then pauses time.
		StopFrom (3550f);
		Assert.True (Find ("WinScreen").activeSelf);
		Assert.Equal ((150, 0f), (Game.GoldAmount, Time.timeScale));
		Run ("click Train_buttons.Reload", "frames 2", "slide SpeedSlider 1");
		// At full speed the train reaches the end above 50, which loses and adds no gold.
		Until (() => Time.timeScale == 0f);
		Assert.True (Game.TrainSpeed > 50f && Find ("LoseScreen").activeSelf);
		Assert.False (Find ("WinScreen").activeSelf);
		Assert.Equal ("150", Saved ("gold.xml"));
		Run ("click Train_buttons.Reload", "frames 2", "slide SpeedSlider 1");
		Until (() => Location.TrainZ > 3000f);
		// Slowing to 0.1 after 3000 makes the end slow enough to win, raising gold to 200.
		Run ("slide SpeedSlider 0.1");
		Until (() => Time.timeScale == 0f);
		Assert.True (Location.TrainZ >= 3867f && Find ("WinScreen").activeSelf);
		Assert.Equal ("200", Saved ("gold.xml"));
	}

	[Fact]
	public void APathIsMeasuredAlongTheCurve ()
	{
		const float k = 552.28f;		//a quarter circle of radius 1000 after a straight with uneven points
		BezierPath path = new GameObject ("Track").AddComponent<BezierPath> ();
		path.Points = new[] { new Vector3 (0, 0, 0), new Vector3 (0, 0, 10), new Vector3 (0, 0, 20), new Vector3 (0, 0, 1000),
			new Vector3 (0, 0, 1000 + k), new Vector3 (1000 - k, 0, 2000), new Vector3 (1000, 0, 2000) };
		// 500 lies on the straight, so distance follows length, not point count.
		Assert.Equal (500f, path.GetPositionByDistance (500f).z, 0);
		Vector3 middle = path.GetPositionByDistance (1785.4f);		//halfway round: 1000 + 1000 pi / 4
		// Centre (1000, 0, 1000): x = 1000 − 1000 cos 45° ≈ 292.9, z = 1000 + 1000 sin 45° ≈
		// 1707.1.
		Assert.Equal (292.9f, middle.x, 0);
		Assert.Equal (1707.1f, middle.z, 0);
		// Distances outside the path clamp to its first or last point.
		Assert.Equal (0f, path.GetPositionByDistance (-5f).z);
		Assert.Equal (1000f, path.GetPositionByDistance (9999f).x);
	}
}
