/*
 * Sets up AdMob banner and interstitial ads, Unity Ads and Chartboost once per app run, and
 * exposes static methods to show or hide them. Start copies the inspector settings into static
 * fields, and the static ad methods read those fields. A PlayerPrefs flag equal to 1 under
 * GameConstants.removeAds skips loading and showing for the calls that check it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;


public class TsAdsManager : MonoBehaviour
{

	[Header("Google Ad Id's")]
	public string PSBannerID=string.Empty;
	[Space(8)]
	public string PSInterstitialID=string.Empty;
	[Space(8)]
	public string PSUnityID=string.Empty;
	[Space(20)]
	public string GooglePackage=string.Empty;


	[Header("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID=string.Empty;
	[Space(8)]
	public string APInterstitialID=string.Empty;
	[Space(8)]
	public string APUnityID=string.Empty;
	[Space(8)]
	public string AppleURL=string.Empty;
	[Space(20)]
	public AMPosition BannerPosition;
	[Space(20)]
	public AccountName GameAccount;
	[Space(20)]
	public GameType GameGenre;
	public bool IOSBannerTest=false;


	static string AMBannerLoc;
	static string AMInterstitialLoc;
	static string AndroidUnityIDLoc;
	static string IOSUnityIDLoc;
	static string AppleUrlLoc;
	static string BannerPosLoc;
	static string GooglePackageLoc;
	static string AccountNameLoc;
	static string GameGenreLoc;
	static bool BannerTestLoc;

	/// <summary>
	/// Static, so only the first instance to run Start sets up ads; later instances in other scenes
	/// skip setup.
	/// </summary>
	public static bool FirstTimeFlag=false;



	public static BannerView banner;
	public static InterstitialAd interstitial;


	void Start ()
	{
		// The copies must happen before the Initialize calls, because those calls read only the
		// static fields.
		if (FirstTimeFlag == false)
		{
			FirstTimeFlag = true;
			BannerPosLoc = BannerPosition.ToString ();
			AccountNameLoc = GameAccount.ToString ();
			GameGenreLoc = GameGenre.ToString ();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;
			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();
			InitializeUnityAds ();
			InitializeChartboost ();
		}
		
	}

	static void InitializeAdmobBanner()
	{
		
			// The enum name "Top" puts the banner at the top; any other value puts it at the
			// bottom.
			if (BannerPosLoc.Equals("Top"))
			{
				banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
			}
			else
			{
				banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
			}
			
		// The banner is created even when ads are removed, so HideAdmob and VisibleAdmob still
		// have an object to work on.
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			banner.LoadAd (createAdRequest ());
			banner.Show ();
		}
	}

	public static void InitializeAdmobInterstitial()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			interstitial = new InterstitialAd (AMInterstitialLoc);
			interstitial.LoadAd(createAdRequest());
		}
	}

	/// <summary>
	/// Relies on InitializeAdmobInterstitial having created the interstitial first.
	/// </summary>
	public static void ShowAdmobInterstitial()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			interstitial.Show ();
		}
	}

	static AdRequest createAdRequest()
	{
		// "Game2D" marks requests for child-directed treatment. "Game3D" and any other value get a
		// plain request.
		if (GameGenreLoc.Equals ("Game2D")) {

			return new AdRequest.Builder ().TagForChildDirectedTreatment (true).Build ();

		} else  if (GameGenreLoc.Equals ("Game3D")) {

			return new AdRequest.Builder ().Build ();
		
		}
		
		return new AdRequest.Builder ().Build ();

	}

	/// <summary>
	/// Shows the banner without checking the remove-ads flag.
	/// </summary>
	public  static void VisibleAdmob()
	{
		
		banner.Show ();
	}

	public static void HideAdmob()
	{
		banner.Hide ();
	}

	public void InitializeUnityAds()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			// Initializes Unity Ads with the Android-side ID copied in Start.
			Advertisement.Initialize (AndroidUnityIDLoc);
		}
	}

	public static void ShowUnityAd()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			Advertisement.Show ();
		}
	}

	void InitializeChartboost(){
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			// Caches an interstitial at the default location, so a later ShowChartboost call can
			// display it.
			Chartboost.cacheInterstitial (CBLocation.Default);
		}
	}

	public static void ShowChartboost(){
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) != 1) {
			Chartboost.showInterstitial (CBLocation.Default);
		}
	}
	


}
