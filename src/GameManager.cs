/*
 * Keeps one game state object alive across scene loads. It holds the chosen train's stats, the
 * gold balance, purchase flags and audio settings, and other scripts reach it through the static
 * Instance. Awake loads gold and volume from one-line text files in the persistent data folder.
 * Start then loads the train choice and applies its stats through TrainParameters, so TrainId is
 * settled before the stats are derived from it. Each frame Update eases TrainSpeed toward the
 * player-set EngineSpeed, spawns the train prefabs once a location raises IsLoaded, plays a click
 * when a menu raises IsClick, and swaps or fades the ambient clip by speed; the Save methods
 * overwrite the files when callers change gold, volume or trains.
 */
using UnityEngine;
using System.IO;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance in Awake; a later instance destroys its own GameObject, and
	/// scripts elsewhere reach the surviving copy through this field.
	/// </summary>
	public static GameManager Instance = null; 

	/// <summary>
	/// Target speed that Update eases TrainSpeed toward; it is zeroed when a location loads.
	/// </summary>
	public float EngineSpeed; 		//скорость двигателя. вводится игроком
	public float TrainSpeed; 		//реальная скорость пои€зда
	public int TrainCost; 			//цена локомотива
	public float EngineSpeedMax;	//максимальна€ скорость
	public float Acseleration;		//ускорение
	/// <summary>
	/// When 1, Update subtracts a full Acseleration per second on top of the normal easing and
	/// clamps at zero; it is reset to 0 when a location loads.
	/// </summary>
	public int IsBrake;				//состо€ние экстренного торможени€
	public int TrainIncome = 50;	//прибыль пои€здки
	public int TrainId = 1;			//id вагончика
	public GameObject Train01; 		//вагоны и их покупка
	public GameObject Train02;
	public GameObject Train02Carriage;
	public GameObject Train03;
	public GameObject Train04Carriage1;
	public GameObject Train04Carriage2;
	public GameObject Train04Carriage3;
	/// <summary>
	/// Purchase flags, 0 or 1, kept as the second line of train02.xml, train03.xml and train04.xml.
	/// </summary>
	public int Train02Bought;
	public int Train03Bought;
	public int Train04Bought;
	/// <summary>
	/// Raised by LocationManager.Start; the next Update spawns the prefabs for TrainId, zeros speed
	/// and brake, and clears it, so the spawn happens once per scene load.
	/// </summary>
	public bool IsLoaded;
	public int GoldAmount = 100;		//начальное количество "золота" (сохран€етс€)
	/// <summary>
	/// Folder for all save files, filled in Awake before any load runs.
	/// </summary>
	private string FilePath;
	public AudioClip SoundClick;		//звук клика
	public AudioClip SoundAmbient;		//звук ходьбы (начальный)
	public AudioClip SoundAmbient2;		//звук ходьбы (измен€етс€ при увеличении скорости)
	public AudioSource Source;			//источник звука
	/// <summary>
	/// Stored volume; the ambient source plays at five times this value, while click sounds use it
	/// unscaled.
	/// </summary>
	public float MusicValue;			//громкость музыки
	/// <summary>
	/// Tracks which ambient clip is loaded, so Update restarts playback only when the 30-speed
	/// threshold is crossed.
	/// </summary>
	private int PlayingAmmbient = 1;	//проигрываетс€ ли SoundAmbient 1 или другое ≥ 2
	/// <summary>
	/// Menu scripts set this instead of playing audio themselves; Update plays SoundClick once and
	/// clears it, so several sets within one frame give one sound.
	/// </summary>
	public bool IsClick;				//звук нажати€ (одно нажатие - один звук)
	/// <summary>
	/// 0 or 1, mapped to scene names by LocationSelect_menu; this class does not save it.
	/// </summary>
	public int SelectedLocation;		//id выбранной локации

	private void Awake()
	{
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}

		// The surviving instance carries its state and audio into every later scene.
		DontDestroyOnLoad (gameObject);
		// Keeps the screen awake for the whole session.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Must be set before the loads below, which build every path from it.
		FilePath = Application.persistentDataPath;
		LoadGold ();
		LoadMusic ();
	}

	private void Start()
	{
		Source = GetComponent<AudioSource> ();
		Source.clip = SoundAmbient;				//запуск SoundAmbient
		Source.Play ();
		Source.loop = true;
		// MusicValue is already loaded here because Awake runs before Start.
		Source.volume = MusicValue*5f;
		// LoadTrain can change TrainId, so it runs before TrainParameters, which derives speed,
		// acceleration, income and cost from that id.
		LoadTrain ();
		TrainParameters ();
	}

	private void Update()
	{
		// Both easing branches move at a third of Acseleration per second and clamp at EngineSpeed
		// so they never overshoot; with Acseleration 60, a 0.1 s frame moves speed by 2.
		if (EngineSpeed > TrainSpeed) {				//разгон
			TrainSpeed = TrainSpeed + Time.deltaTime * Acseleration/3f;
			if (TrainSpeed > EngineSpeed) {
				TrainSpeed = EngineSpeed;
			}
		}

		if (EngineSpeed < TrainSpeed) {				//замедление
			TrainSpeed = TrainSpeed - Time.deltaTime * Acseleration/3f;
			if (TrainSpeed < EngineSpeed) {
				TrainSpeed = EngineSpeed;
			}
		}

		// Applied on top of the easing above; with Acseleration 50 and EngineSpeed 0, speed drops
		// by about 66.7 per second (50/3 + 50) until it clamps at zero.
		if (IsBrake == 1) {							//экстренное торможение
			TrainSpeed = TrainSpeed - Time.deltaTime * Acseleration;
			if(TrainSpeed < 0){
				TrainSpeed = 0;
			}
		}

		if (IsLoaded) {
			// An interstitial ad is requested on each location load through the AdManager
			// singleton.
			AdManager.Instance.RequestInterstitial ();
			// Ids 1 to 4 each map to a prefab set; any other id, including 5, spawns nothing.
			if (TrainId == 1) {
				Instantiate (Train01);
			}
			if (TrainId == 2) {
				Instantiate (Train02);
				Instantiate (Train02Carriage);
			}
			if (TrainId == 3) {
				Instantiate (Train03);
			}
			if (TrainId == 4) {
				Instantiate (Train04Carriage1);
				Instantiate (Train04Carriage2);
				Instantiate (Train04Carriage3);
			}
			EngineSpeed = 0;
			TrainSpeed = 0;
			IsBrake = 0;
			IsLoaded = false;
		}

		if (IsClick) {						//дл€ звука кнопки
			Source.PlayOneShot (SoundClick, MusicValue);
			IsClick = false;
		}

		// At exactly 30 the second clip is chosen, and the flag keeps the switch from repeating
		// while the speed stays on the same side.
		if (PlayingAmmbient == 1 && TrainSpeed >= 30) {		//дл€ SoundAmbient2 скорость поезда больше > 30
			Source.clip = SoundAmbient2;
			Source.Play ();
			Source.loop = true;
			PlayingAmmbient = 2;
		}

		if (PlayingAmmbient == 2 && TrainSpeed < 30) {			//дл€ SoundAmbient2 скорость поезда меньше < 30
			Source.clip = SoundAmbient;
			Source.Play ();
			Source.loop = true;
			PlayingAmmbient = 1;
		}

		// Fades the first clip from full volume at 20 toward zero at 30; at speed 25 with
		// MusicValue 0.2 the volume is 1 * 5 / 30, about 0.167.
		if (TrainSpeed > 20 && TrainSpeed < 30) {			//громкость SoundAmbient (20 < < 30)
			Source.volume = MusicValue*5f*(30 - TrainSpeed) / 30;
		}

		// Fades the second clip in above 30 with divisor 40, so at 39 with MusicValue 0.2 it
		// reaches 1 * 9 / 40 = 0.225; outside these bands the volume keeps its last value.
		if (TrainSpeed > 30 && TrainSpeed < 40) {							//громкость SoundAmbient2 (30 < < 40)
			Source.volume = MusicValue*5f*(TrainSpeed - 30) / 40;
		}
	}

	/// <summary>
	/// Sets the stats for ids 1 to 5; any other id leaves the previous values in place.
	/// TrainManager calls it after each change of TrainId.
	/// </summary>
	public void TrainParameters()
	{							//параметры двигателей (несбалансированны)
		if (TrainId == 1) {
			EngineSpeedMax = 250;
			Acseleration = 50;
			TrainIncome = 50;
			TrainCost = 0;
		}

		if (TrainId == 2) {
			EngineSpeedMax = 300;
			Acseleration = 60;
			TrainIncome = 75;
			TrainCost = 150;
		}

		if (TrainId == 3) {
			EngineSpeedMax = 360;
			Acseleration = 70;
			TrainIncome = 100;
			TrainCost = 2000;
		}

		if (TrainId == 4) {
			EngineSpeedMax = 420;
			Acseleration = 80;
			TrainIncome = 150;
			TrainCost = 6000;
		}

		if (TrainId == 5) {
			EngineSpeedMax = 800;
			Acseleration = 100;
			TrainIncome = 300;
			TrainCost = 0;
		}
	}

		/*
	 * SystemData
	 */
	private void LoadGold()					//загружаем количество слитков
	{										///XML/gold
		// On first run this writes the default 100 and keeps it. Otherwise the first line is
		// parsed as an int, and an empty file makes int.Parse throw.
		if (!File.Exists (FilePath+"/gold.xml")) {
			Directory.CreateDirectory (FilePath);
			StreamWriter sw = new StreamWriter (FilePath + "/gold.xml");
			sw.WriteLine (GoldAmount);
			sw.Close ();
			return;
		}
		StreamReader reader = new StreamReader (FilePath + "/gold.xml");
		string line = reader.ReadLine ();
		GoldAmount = int.Parse (line);
		reader.Close ();
	}

	/// <summary>
	/// Overwrites the whole file with the current balance as a single line.
	/// </summary>
	public void SaveGold()						//сохран€ем количество слитков
	{
		StreamWriter sw = new StreamWriter (FilePath + "/gold.xml");
		sw.WriteLine (GoldAmount);
		sw.Close ();
	}

	private void LoadMusic()					//загружаем громкость музыки
	{											///XML/music
		// A missing file gives volume 1, which is written back so later loads read the same value.
		if (!File.Exists (FilePath + "/music.xml")) {
			Directory.CreateDirectory (FilePath);
			StreamWriter sw2 = new StreamWriter (FilePath + "/music.xml");
			sw2.WriteLine (1);
			MusicValue = 1;
			sw2.Close ();
			return;
		}
		StreamReader reader2 = new StreamReader(FilePath + "/music.xml");
		string line2 = reader2.ReadLine ();
		// float.Parse and the WriteLine in SaveMusic both use the current culture's number format.
		MusicValue = float.Parse (line2);
		reader2.Close ();
	}
		
	public void SaveMusic()						//сохран€ем громкость музыки
	{
		StreamWriter sw2 = new StreamWriter (FilePath + "/music.xml");
		sw2.WriteLine (MusicValue);
		sw2.Close ();
	}

	/// <summary>
	/// Each trainNN.xml holds two lines: a selected flag, then a bought flag. Files are read in the
	/// order 02, 03, 04, so if several are flagged the last one wins; with none flagged TrainId
	/// stays at its default 1.
	/// </summary>
	private void LoadTrain()					//загружаем состо€ние паровозов и выбранный
	{											///XML/train
		// A missing file is created as unselected and unbought, leaving the flags at their field
		// values.
		if (!File.Exists (FilePath + "/train02.xml")) {
			Directory.CreateDirectory (FilePath);
			StreamWriter sw3 = new StreamWriter (FilePath + "/train02.xml");
			sw3.WriteLine (0);
			sw3.WriteLine (0);
			sw3.Close ();
		} else {
			StreamReader reader3 = new StreamReader (FilePath + "/train02.xml");
			string line3 = reader3.ReadLine ();
			int train02Select = int.Parse (line3);
			line3 = reader3.ReadLine ();
			Train02Bought = int.Parse (line3);
			reader3.Close ();
			if (train02Select == 1) {
				TrainId = 2;
			}
		}

		if (!File.Exists (FilePath + "/train03.xml")) {
			Directory.CreateDirectory (FilePath);
			StreamWriter sw4 = new StreamWriter (FilePath + "/train03.xml");
			sw4.WriteLine (0);
			sw4.WriteLine (0);
			sw4.Close ();
		} else {
			StreamReader reader4 = new StreamReader (FilePath + "/train03.xml");
			string line4 = reader4.ReadLine ();
			int train03Select = int.Parse (line4);
			line4 = reader4.ReadLine ();
			Train03Bought = int.Parse (line4);
			reader4.Close ();
			if (train03Select == 1) {
				TrainId = 3;
			}
		}

		if (!File.Exists (FilePath + "/train04.xml")) {
			Directory.CreateDirectory (FilePath);
			StreamWriter sw5 = new StreamWriter (FilePath + "/train04.xml");
			sw5.WriteLine (0);
			sw5.WriteLine (0);
			sw5.Close ();
		} else {
			StreamReader reader5 = new StreamReader (FilePath + "/train04.xml");
			string line5 = reader5.ReadLine ();
			int train04Select = int.Parse (line5);
			line5 = reader5.ReadLine ();
			Train04Bought = int.Parse (line5);
			reader5.Close ();
			if (train04Select == 1) {
				TrainId = 4;
			}
		}
		
	}

	/// <summary>
	/// Writes the two-line layout LoadTrain reads, with at most one selected flag set to 1;
	/// choosing train 1 writes 0 to all three, so the next load falls back to the default id.
	/// </summary>
	public void SaveTrain()						//сохран€ем состо€ние паровозов и выбранный
	{
		StreamWriter sw3 = new StreamWriter(FilePath + "/train02.xml");
		if (TrainId == 2) {
			sw3.WriteLine (1);
		}
		if(TrainId != 2){
			sw3.WriteLine (0);
		}
		sw3.WriteLine (Train02Bought);
		sw3.Close ();

		StreamWriter sw4 = new StreamWriter(FilePath + "/train03.xml");
		if (TrainId == 3) {
			sw4.WriteLine (1);
		}
		if(TrainId != 3){
			sw4.WriteLine (0);
		}
		sw4.WriteLine (Train03Bought);
		sw4.Close ();

		StreamWriter sw5 = new StreamWriter(FilePath + "/train04.xml");
		if (TrainId == 4) {
			sw5.WriteLine (1);
		}
		if(TrainId != 4){
			sw5.WriteLine (0);
		}
		sw5.WriteLine (Train04Bought);
		sw5.Close ();
	}
}
