/*
 * Drives the location menu. Two buttons write SelectedLocation into GameManager and swap their
 * sprites so the chosen one looks active, and the load buttons open the matching scene or return
 * to train selection. Every handler raises GameManager's IsClick for the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LocationSelect_menu : MonoBehaviour {

	public GameObject ButtonLoc00;		//кнопки выбора локации
	public GameObject ButtonLoc01;
	private Image ButtonImageLoc00;
	private Image ButtonImageLoc01;
	public Sprite NotActive00;			//фоны кнопок
	public Sprite Active00;
	public Sprite NotActive01;
	public Sprite Active01;

	private void Start()
	{
		ButtonImageLoc00 = ButtonLoc00.GetComponent <Image>();
		ButtonImageLoc01 = ButtonLoc01.GetComponent <Image>();

		// Restores the highlight from the stored choice when the menu opens; a value other than 0
		// or 1 leaves both sprites as they are.
		if (GameManager.Instance.SelectedLocation == 0) {
			ButtonImageLoc00.sprite = Active00;
			ButtonImageLoc01.sprite = NotActive01;
		}
		if (GameManager.Instance.SelectedLocation == 1) {
			ButtonImageLoc00.sprite = NotActive00;
			ButtonImageLoc01.sprite = Active01;
		}
	}

	public void LocationsLoad()
	{
		int loc = GameManager.Instance.SelectedLocation;
		GameManager.Instance.IsClick = true;
		// Values other than 0 and 1 load no scene.
		if (loc == 0) {
			SceneManager.LoadScene ("00 Tutorial");
		} else if (loc == 1) {
			SceneManager.LoadScene ("01 City");
		}
	}

	public void SelectLocation00()
	{
		GameManager.Instance.IsClick = true;

		GameManager.Instance.SelectedLocation = 0;
		ButtonImageLoc00.sprite = Active00;
		ButtonImageLoc01.sprite = NotActive01;
	}

	public void SelectLocation01()
	{
		GameManager.Instance.IsClick = true;

		GameManager.Instance.SelectedLocation = 1;
		ButtonImageLoc00.sprite = NotActive00;
		ButtonImageLoc01.sprite = Active01;
	}

	public void TrainSelectLoad()
	{
		GameManager.Instance.IsClick = true;
		SceneManager.LoadScene ("TrainSelect");
	}
}
