using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the AdMob interstitial that MainMenu shows, and passes on its closing.
/// </summary>
public class GoogleAdsControl : MonoBehaviour {

	public string interstitialID = string.Empty;
	public InterstitialAd ins;
	public event EventHandler<EventArgs> OnAdClosed;

	void Awake () {
		// Made even when ads are removed, so IsLoaded can always be asked; it is loaded only while
		// they are not.
		ins = new InterstitialAd (interstitialID);
		ins.OnAdClosed += (sender, e) => OnAdClosed?.Invoke (sender, e);
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			ins.LoadAd (new AdRequest.Builder ().Build ());
		}
	}
}
