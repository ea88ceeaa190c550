/*
 * Runs the train selection screen. Arrow buttons cycle a local TrainId through 1 to
 * AmountOfTrains, write it to GameManager and recompute its stats, so the sliders and the buy
 * check use the train being viewed. TrainHide shows the models for the current id, plus the buy
 * button and lock when that train is not owned; BuyTrain deducts TrainCost and saves the purchase
 * flags and gold. Leaving through LocationSelectLoad reverts GameManager to the train held on
 * entry when the viewed one is not owned or is id 5, then saves the choice. The Adm methods reset
 * or add gold and clear purchases directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainManager : MonoBehaviour {

	public int AmountOfTrains;		//всего паровозов
	private int GoldAmount;			//количество монеток у игрока
	private int TrainId;			//Id просматриваемого паровоза
	/// <summary>
	/// Fallback restored when the player leaves while viewing a train they cannot use.
	/// </summary>
	private int TrainIdEnter;		//Id паровоза при входе на экран
	public GameObject Train01;		//паровозы
	public GameObject Train02;
	public GameObject Train02Carriage;
	public GameObject Train03;
	public GameObject Train04Carriage1;
	public GameObject Train04Carriage2;
	public GameObject Train04Carriage3;
	public GameObject TrainComingSoon;	//паровоз Coming Soon
	public GameObject TextComingSoon;
	public GameObject BuyButton;		//кнопка покупки
	public GameObject LockImage;		//иконка замка
	public Button Button;				//кнопка
	private ColorBlock ColorB;			//цвет кнопки
	public GameObject SpeedScroll;		//бар скорости
	public GameObject IncomeScroll;		//бар дохода
	private Slider SpeedSlider;			//слайдер скорости
	private Slider IncomeSlider;		//слайдер дохода

	private void Start()
	{
		// GameManager already holds the saved choice here, because its Start ran in an earlier
		// scene.
		TrainId = GameManager.Instance.TrainId;		//загружаем id уже выбранного паровоза
		TrainIdEnter = TrainId;
		TrainHide ();
		SpeedSlider = SpeedScroll.GetComponent<Slider> ();
		IncomeSlider = IncomeScroll.GetComponent<Slider> ();
	} 

	private void Update()
	{
		// Scaled so that speed 1000 and income 500 fill the bars; train 5's speed of 800 gives
		// 0.8.
		SpeedSlider.value = GameManager.Instance.EngineSpeedMax / 1000f;		//слайдер доводим до скорости и цены
		IncomeSlider.value = GameManager.Instance.TrainIncome / 500f;
	}

	public void LocationSelectLoad()			//кнопка go to go
	{
		GameManager.Instance.IsClick = true;

		// A train counts as usable if its bought flag is set; train 1 never reverts.
		if(TrainId == 2 && GameManager.Instance.Train02Bought == 0)		//куплен ли паровоз
		{
			GameManager.Instance.TrainId = TrainIdEnter;
			GameManager.Instance.TrainParameters ();
		}

		if(TrainId == 3 && GameManager.Instance.Train03Bought == 0)
		{
			GameManager.Instance.TrainId = TrainIdEnter;
			GameManager.Instance.TrainParameters ();
		}

		if(TrainId == 4 && GameManager.Instance.Train04Bought == 0)
		{
			GameManager.Instance.TrainId = TrainIdEnter;
			GameManager.Instance.TrainParameters ();
		}

		if(TrainId == 5)		//если ComingSoon
		{
			GameManager.Instance.TrainId = TrainIdEnter;
			GameManager.Instance.TrainParameters ();
		}
			
		// Saving after any revert means only an owned train gets its selected flag written.
		GameManager.Instance.SaveTrain ();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LocationSelect");
	}

	public void NextTrain()						//кнопка стрелка вправо
	{
		GameManager.Instance.IsClick = true;
		TrainId++;
		// With AmountOfTrains 5, going right from 5 gives 1 and going left from 1 gives 5.
		if (TrainId > AmountOfTrains) {
			TrainId = 1;
		}
		TrainHide ();		//скрывает паровозы
		GameManager.Instance.TrainId = TrainId;
		// Stats are recomputed first because the colour check below compares gold with the new
		// TrainCost.
		GameManager.Instance.TrainParameters ();

		// Only the pressed colour changes: grey when affordable, red otherwise; 100 gold against
		// train 2's cost of 150 gives red.
		if (GameManager.Instance.GoldAmount >= GameManager.Instance.TrainCost) {					//цвет карточки
			ColorB = Button.colors;
			ColorB.pressedColor = Color.gray;
			Button.colors = ColorB;
		} else {
			ColorB = Button.colors;
			ColorB.pressedColor = Color.red;
			Button.colors = ColorB;
		}

	}

	public void PreviousTrain()				//кнопка стрелка влево
	{
		GameManager.Instance.IsClick = true;
		TrainId--;
		if (TrainId == 0) {
			TrainId = AmountOfTrains;
		}
		TrainHide ();	
		GameManager.Instance.TrainId = TrainId;
		GameManager.Instance.TrainParameters ();

		if (GameManager.Instance.GoldAmount >= GameManager.Instance.TrainCost) {					//цвет карточки
			ColorB = Button.colors;
			ColorB.pressedColor = Color.gray;
			Button.colors = ColorB;
		} else {
			ColorB = Button.colors;
			ColorB.pressedColor = Color.red;
			Button.colors = ColorB;
		}
	}

	/// <summary>
	/// Does nothing when gold is short. TrainCost already holds the viewed train's price because
	/// navigation called TrainParameters; with 200 gold, buying train 2 leaves 50.
	/// </summary>
	public void BuyTrain()				//кнопка купить	
	{
		GoldAmount = GameManager.Instance.GoldAmount;
		if (GoldAmount >= GameManager.Instance.TrainCost) {
			if(TrainId == 2)
			{
				GameManager.Instance.Train02Bought = 1;
			}
			if(TrainId == 3)
			{
				GameManager.Instance.Train03Bought = 1;
			}
			if(TrainId == 4)
			{
				GameManager.Instance.Train04Bought = 1;
			}
				
			GameManager.Instance.GoldAmount = GoldAmount - GameManager.Instance.TrainCost;
			GameManager.Instance.SaveTrain ();
			GameManager.Instance.SaveGold ();

			BuyButton.SetActive (false);
			LockImage.SetActive (false);
		}
	}

	/// <summary>
	/// Each branch switches off only the models of the neighbouring ids, wrapping between 1 and 5,
	/// which matches the one-step moves of NextTrain and PreviousTrain.
	/// </summary>
	private void TrainHide()					//скрывает ненужные паровозы и модели
	{
		if (TrainId == 1) {
			Train01.SetActive (true);
			Train02.SetActive (false);
			Train02Carriage.SetActive (false);
			TrainComingSoon.SetActive (false);
			TextComingSoon.SetActive (false);
			BuyButton.SetActive (false);
			LockImage.SetActive (false);
		}
		if (TrainId == 2) {
			Train01.SetActive (false);
			Train02.SetActive (true);
			Train02Carriage.SetActive (true);
			Train03.SetActive (false);
			if (GameManager.Instance.Train02Bought == 0) {
				BuyButton.SetActive (true);
				LockImage.SetActive (true);
			} else {
				BuyButton.SetActive (false);
				LockImage.SetActive (false);
			}
		}
		if (TrainId == 3) {
			Train02.SetActive (false);
			Train02Carriage.SetActive (false);
			Train03.SetActive (true);
			Train04Carriage1.SetActive (false);
			Train04Carriage2.SetActive (false);
			Train04Carriage3.SetActive (false);
			if (GameManager.Instance.Train03Bought == 0) {
				BuyButton.SetActive (true);
				LockImage.SetActive (true);
			} else {
				BuyButton.SetActive (false);
				LockImage.SetActive (false);
			}
		}
		if (TrainId == 4) {
			Train03.SetActive (false);
			Train04Carriage1.SetActive (true);
			Train04Carriage2.SetActive (true);
			Train04Carriage3.SetActive (true);
			TrainComingSoon.SetActive (false);
			TextComingSoon.SetActive (false);
			if (GameManager.Instance.Train04Bought == 0) {
				BuyButton.SetActive (true);
				LockImage.SetActive (true);
			} else {
				BuyButton.SetActive (false);
				LockImage.SetActive (false);
			}
		}
		// Id 5 can never be bought: the lock is shown and the buy button hidden.
		if (TrainId == 5) {
			Train01.SetActive (false);
			TrainComingSoon.SetActive (true);
			Train04Carriage1.SetActive (false);
			Train04Carriage2.SetActive (false);
			Train04Carriage3.SetActive (false);
			TextComingSoon.SetActive (true);
			BuyButton.SetActive (false);
			LockImage.SetActive (true);
		}
	}

	/// <summary>
	/// Writes straight to the saved gold, with no other check.
	/// </summary>
	public void AdmGoldZero()					//для тестов - сбросить монетки до начальных
	{
		GameManager.Instance.GoldAmount = 100;
		GameManager.Instance.SaveGold ();
	}

	public void AdmGold1000()					//для тестов - +1000 монеток
	{
		GameManager.Instance.GoldAmount = GameManager.Instance.GoldAmount + 1000;
		GameManager.Instance.SaveGold ();
	}

	/// <summary>
	/// Clears the owned flags and saves; the selected flags are rewritten from the current TrainId.
	/// </summary>
	public void AdmLocTrains()					//для тестов - сбросить покупку паровозов (локальный сброс)
	{
		GameManager.Instance.Train02Bought = 0;
		GameManager.Instance.Train03Bought = 0;
		GameManager.Instance.Train04Bought = 0;
		GameManager.Instance.SaveTrain ();
	}
}
