/*
 * Keeps one ad holder across scene loads: the first instance becomes Instance and is marked to
 * survive loads, and a later one destroys its own object. An interstitial must be requested before
 * ShowInterstitial shows it, since before any request the ad is null and showing does nothing.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {

	public static AdManager Instance = null;

	public string InterstitialId;			//id рекламного блока межстраничной рекламы
	private InterstitialAd Interstitial;	//межстраничная реклама

	private void Awake()
	{
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (gameObject);
	}

	public void RequestInterstitial()
	{										//загружаем межстраничную рекламу
		Interstitial = new InterstitialAd (InterstitialId);
		AdRequest request = new AdRequest.Builder ().Build ();
		Interstitial.LoadAd (request);
	}

	public void ShowInterstitial()
	{										//показываем, если загрузилась
		if (Interstitial != null && Interstitial.IsLoaded ()) {
			Interstitial.Show ();
		}
	}
}
