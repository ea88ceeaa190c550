/*
 * Runs a level's station and end-of-track rules by checking the train's path distance against
 * fixed ranges chosen by scene name; TrainMove writes that distance into TrainZ each frame. Start
 * tells GameManager to spawn the train and records the scene name. Update pays TrainIncome into
 * the saved gold when the train stands still inside a stop window. At the track end it pauses the
 * game and shows a lose screen above speed 50, or pays out and shows a win screen otherwise. Each
 * station's bool limits its payout to one per scene load, and CarActivateId steps up as distance
 * thresholds are passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LocationManager : MonoBehaviour {

	/// <summary>
	/// Overwritten by each Start, so it refers to the most recently started location manager.
	/// </summary>
	public static LocationManager Instance = null; 

	public BezierPath Path;			//путь поезда
	public int CarActivateId;		//какой вагон включен
	/// <summary>
	/// Distance along Path, written each frame by the TrainMove flagged as the train; it does not
	/// include TrainShift.
	/// </summary>
	public float TrainZ; 			//дистанци€ по BezierPath

	public GameObject CanvasHide;	//object на котором видны кнопки и информаци€

	private bool Station1; 			//на остановках
	private bool Station2;
	private bool Station3;
	/// <summary>
	/// Running total of this trip's payouts; some branches add the whole total to gold and others
	/// add only the latest income.
	/// </summary>
	private int EarningCoins = 0; 	//начислени€ за остановки
	/// <summary>
	/// Copied from the train's TrainMove; stop windows and the track end are pulled back by this
	/// amount.
	/// </summary>
	public float TrainShift = 0;	//сдвиг поезда от BezierPath
	public string LocName;

	private void Start()
	{
		Instance = this;
		// Makes GameManager.Update spawn the train prefabs on its next frame.
		GameManager.Instance.IsLoaded = true;
		// Scene name that picks the distance table below; scenes other than the two listed get no
		// station logic.
		LocName = Application.loadedLevelName;
	}

	private void Update()
	{
		// Holding H hides the canvas and U shows it again; the state persists after the key is
		// released.
		if (Input.GetKey (KeyCode.H)) {			//скрываем интерфейс
			CanvasHide.SetActive (false);
		}

		if (Input.GetKey (KeyCode.U)) {			//возвращаем интерфейс
			CanvasHide.SetActive (true);
		}

		if (LocName == "00 Tutorial") {
			// A stop counts only at exactly zero speed inside the window; with TrainShift 10 the
			// window is 3700 to 3857. Setting timeScale to 0 freezes all movement driven by
			// deltaTime.
			if (TrainZ > 3700f && TrainZ < 3867 - TrainShift && Station3 == false && GameManager.Instance.TrainSpeed == 0) {		//остановка возле фермы
				Time.timeScale = 0f;
				Station3 = true; 
				Train_buttons.Instance.WinScreen.SetActive (true);
				// In the tutorial nothing is earned earlier, so adding the running total equals
				// adding this trip's income.
				EarningCoins = EarningCoins + GameManager.Instance.TrainIncome;			//начисл€ем выручку поездки
				GameManager.Instance.GoldAmount = GameManager.Instance.GoldAmount + EarningCoins;
				GameManager.Instance.SaveGold ();
			}

			// Reaching the track end without stopping first: above 50 it is a loss with nothing
			// paid; at 50 or below it counts as a win and pays like the stop. Station3 blocks a
			// second payout.
			if (TrainZ >= 3867 - TrainShift  && Station3 == false) {								//конец пути фифика
				if (GameManager.Instance.TrainSpeed > 50) {											//врезалась (при скорости > 50)
					Time.timeScale = 0f;
					Station3 = true; 
					Train_buttons.Instance.LoseScreen.SetActive (true);
					EarningCoins = 0;
				} else {
					Time.timeScale = 0f;																//тормозит, игра окончена
					Station3 = true; 
					Train_buttons.Instance.WinScreen.SetActive (true);
					EarningCoins = EarningCoins + GameManager.Instance.TrainIncome;
					GameManager.Instance.GoldAmount = GameManager.Instance.GoldAmount + EarningCoins;
					GameManager.Instance.SaveGold ();
				}
			}
			// The tutorial's single threshold; CarActivateId only increases within a scene.
			if (CarActivateId == 0 && TrainZ > 2706) {
				CarActivateId = 1;
			}
		}

		if (LocName == "01 City") {
			// Intermediate stops do not pause the game; the ScoreScreen stays up until the train
			// moves off while still inside the window.
			if (TrainZ > 2821f && TrainZ < 2985 - TrainShift) {								//остановка возле колосса
				if (Station1 == false && GameManager.Instance.TrainSpeed == 0) {
					Station1 = true; 
					Train_buttons.Instance.ScoreScreen.SetActive (true);
					EarningCoins = EarningCoins + GameManager.Instance.TrainIncome;
					// At the first stop the running total is just TrainIncome, for example 50 with
					// train 1.
					GameManager.Instance.GoldAmount = GameManager.Instance.GoldAmount + EarningCoins;
					GameManager.Instance.SaveGold ();
				}
				if(Station1 == true && GameManager.Instance.TrainSpeed > 0)							//исчезновение кнопки станции
				{
					Train_buttons.Instance.ScoreScreen.SetActive (false);
				}
			}

			if (TrainZ > 4425f && TrainZ < 4585 - TrainShift) {								//остановка возле мены
				if (Station2 == false && GameManager.Instance.TrainSpeed == 0) {
					Station2 = true; 
					Train_buttons.Instance.ScoreScreen.SetActive (true);
					EarningCoins = EarningCoins + GameManager.Instance.TrainIncome;
					// Adds only TrainIncome while EarningCoins keeps growing; with income 50,
					// after both stops the running total is 100 and gold has risen by 100.
					GameManager.Instance.GoldAmount = GameManager.Instance.GoldAmount + GameManager.Instance.TrainIncome;
					GameManager.Instance.SaveGold ();
				}
				if(Station2 == true && GameManager.Instance.TrainSpeed > 0)							//исчезновение кнопки станции
				{
					Train_buttons.Instance.ScoreScreen.SetActive (false);
				}
			}

			// Final City stop, paying TrainIncome and pausing on the win screen like the tutorial
			// stop.
			if (TrainZ > 7905f && TrainZ < 8075 - TrainShift && Station3 == false && GameManager.Instance.TrainSpeed == 0) {		//остановка возле перекрестка
				Time.timeScale = 0f;
				Station3 = true; 
				Train_buttons.Instance.WinScreen.SetActive (true);
				EarningCoins = EarningCoins + GameManager.Instance.TrainIncome;			//начисл€ем выручку поездки
				GameManager.Instance.GoldAmount = GameManager.Instance.GoldAmount + GameManager.Instance.TrainIncome;
				GameManager.Instance.SaveGold ();
			}

			// Same end-of-track rule as the tutorial, but the win case adds only TrainIncome.
			if (TrainZ >= 8075 - TrainShift && Station3 == false) {							//конец пути фифика
				if (GameManager.Instance.TrainSpeed > 50) {											//врезалась (при скорости > 50)
					Time.timeScale = 0f;
					Station3 = true; 
					Train_buttons.Instance.LoseScreen.SetActive (true);
					EarningCoins = 0;
				} else {
					Time.timeScale = 0f;																//тормозит, игра окончена
					Station3 = true; 
					Train_buttons.Instance.WinScreen.SetActive (true);
					EarningCoins = EarningCoins + GameManager.Instance.TrainIncome;
					GameManager.Instance.GoldAmount = GameManager.Instance.GoldAmount + GameManager.Instance.TrainIncome;
					GameManager.Instance.SaveGold ();
				}
			}
			// Steps 0→1→2→3→4 at 1220, 2350, 5520 and 6550. Each check needs the previous step,
			// and the checks run in order, so a large jump can advance several steps in one frame.
			if (CarActivateId == 0 && TrainZ > 1220) {
				CarActivateId = 1;
			}

			if (CarActivateId == 1 && TrainZ > 2350) {
				CarActivateId = 2;
			}

			if (CarActivateId == 2 && TrainZ > 5520) {
				CarActivateId = 3;
			}

			if (CarActivateId == 3 && TrainZ > 6550) {
				CarActivateId = 4;
			} 
		}	
	}
}
