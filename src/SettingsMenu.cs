/*
 * Binds the volume slider to GameManager: the menu opens showing the stored MusicValue, slider
 * changes apply at once with the ambient source at five times the value, and closing the menu
 * saves it to disk.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour {

	public GameObject MusicScroll;
	public Slider MusicSlider;
	public GameObject SettingsScreen;

	private void Start()
	{
		MusicSlider = MusicScroll.GetComponent<Slider> ();
	}

	public void MusicChange()
	{
		GameManager.Instance.Source.volume = MusicSlider.value * 5f;
		GameManager.Instance.MusicValue = MusicSlider.value;
	}

	public void SettingsMenuOn()
	{
		MusicSlider.value = GameManager.Instance.MusicValue;
		GameManager.Instance.IsClick = true;
		SettingsScreen.SetActive (true);
	}

	public void SettingsMenuSave()
	{
		GameManager.Instance.IsClick = true;
		SettingsScreen.SetActive (false);
		GameManager.Instance.SaveMusic ();
	}
}
