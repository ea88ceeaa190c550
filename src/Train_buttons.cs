/*
 * Button handlers that write to the shared game manager: slider speed, brake flag, camera index,
 * pause and scene reloads. Pause stops time through Time.timeScale, so both scene loads call
 * PauseOff first. Restart and menu exit may show an interstitial ad before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Train_buttons : MonoBehaviour
{
    public static Train_buttons Instance = null;
    public GameObject WinScreen;
    public GameObject LoseScreen;
    public GameObject PauseScreen;
    public GameObject ScoreScreen;
    public Slider SpeedSlider;
    public int CamNumber = 1;

    void Start  () {
        Instance = this;
    }
	
	public void SpeedChange()
    {
        // The slider value scales the top speed, so 0.5 of 80 gives 40.
        GameManager.Instance.EngineSpeed = GameManager.Instance.EngineSpeedMax * SpeedSlider.value;
     }

    public void Brake()
    {
     GameManager.Instance.IsBrake = 1;
    }
    public void BrakeOff()
    {
        GameManager.Instance.IsBrake = 0;
    }

    public void CamChange()
    {
        GameManager.Instance.IsClick = true;
        // Cycles 1, 2, 3, 1: at 3 it resets to 0, and the increment then makes it 1.
        if (CamNumber==3)
        {
            CamNumber = 0;
        }
        CamNumber++;
    }
    public void PauseOn()
    {
        GameManager.Instance.IsClick = true;
        PauseScreen.SetActive(true);   
        Time.timeScale = 0;
    }
    public void PauseOff()
    {
        GameManager.Instance.IsClick = true;
        PauseScreen.SetActive(false);
        Time.timeScale = 1;
    }

    public void Reload()
    {
        // The int overload of Random.Range excludes 4, so AdShow is 0 to 3; 0 or 1 shows an ad,
        // half the time.
        int AdShow = Random.Range(0, 4);
        if (AdShow <=1)
        {
          AdManager.Instance.ShowInterstitial();
        }
        GameManager.Instance.IsClick = true;
        WinScreen.SetActive(false);
        LoseScreen.SetActive(false);
        PauseOff();
        SceneManager.LoadScene(Application.loadedLevelName);
    }

    public void MainMenu()
    {
        int AdShow = Random.Range(0, 4);
        // Values 0 to 2 show an ad, three times in four.
        if (AdShow <= 2)
        {
            AdManager.Instance.ShowInterstitial();
        }
        GameManager.Instance.IsClick = true;
        PauseOff();
        SceneManager.LoadScene("LocationSelect");
    }
}
