/*
 * Drives the main menu: it seeds saved progress, hides the remove-ads button once that flag is 1,
 * and routes buttons to scenes, store pages and the exit panel. Going to level selection plays a
 * sound, starts waiting for a Unity Ads interstitial, loads the scene and shows the Google ad if
 * one is loaded. The ad-closed event and every ad result also load level selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{
    public GoogleAdsControl adsControl;
    public AudioSource btnSound;

    public GameObject exitPanel;
    public GameObject removeAdsBtn;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;

        // New players start with level 1 unlocked, which LevelSelection reads with the same key
        // and the same default of 1.
        if (!PlayerPrefs.HasKey (GameConstants.unlockedLevels))
        {
            PlayerPrefs.SetInt (GameConstants.unlockedLevels, 1);

        }

        if(PlayerPrefs.GetInt(GameConstants.removeAds,0)==1)
        {
            removeAdsBtn.SetActive(false);
        }

        // Subscribed on each Start; closing the Google ad sends the player to level selection.
        adsControl.OnAdClosed += AdsControl_OnAdClosed;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

    }
    /// <summary>
    /// Polls every half second until the "Interstitial" placement is ready, so it keeps waiting for
    /// as long as it never becomes ready, then shows it with HandleShowResult as the callback.
    /// </summary>
    IEnumerator ShowRewardedAd()
    {
        // Wait until the ad is ready.
        while(!Advertisement.IsReady("Interstitial"))
        {
            yield return new WaitForSeconds(0.5f);
        }
     
        // Configure the options to reference the HandleShowResult method.
        ShowOptions options = new ShowOptions
        {
            resultCallback = HandleShowResult
        };
     
        // Show an interstitial ad.
        Advertisement.Show("Interstitial", options);
    }
    private void HandleShowResult(ShowResult result)
    {
        // Finished, skipped and failed all load the same scene; only the logging differs.
        switch (result)
        {
        case ShowResult.Finished:
                SceneManager.LoadScene ("LevelSelection");
            Debug.Log("The ad was successfully shown.");
                break;
        case ShowResult.Skipped:
                SceneManager.LoadScene ("LevelSelection");
            // ad is skipped
            break;
        case ShowResult.Failed:
                SceneManager.LoadScene ("LevelSelection");
            Debug.LogError("The ad failed to be shown.");
                break;
            
        }
    }

    private void AdsControl_OnAdClosed(object sender, System.EventArgs e)
    {
        SceneManager.LoadScene ("LevelSelection");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp (KeyCode.Escape)) {
            toggleExitScreen(true);
            // Escape both opens the exit panel and asks TsAdsManager for a Chartboost ad.
            TsAdsManager.ShowChartboost();

        }
    }

    //only to goto level selection function


    public void toLevelSelection()
    {
        btnSound.Play();
            StartCoroutine(ShowRewardedAd());

        SceneManager.LoadScene("LevelSelection");

            if(adsControl.ins.IsLoaded())
        {
            adsControl.ins.Show();
        }

    }


    //to goto vehicle and skin selction scene

    public void toVehicleSelection()
    {
        btnSound.Play();
        SceneManager.LoadScene("VehicleSelection");

    }

    #region WhatToDo

    public void RateUs()
    {
        btnSound.Play();
        //for rate us
        Application.OpenURL(GameConstants.rateUsLink);
    }

    public void Marketing(int val)
    {
        btnSound.Play();
        // Only 1 to 3 open a link; any other value just plays the sound.
        switch (val)
        {
            case 1:
                Application.OpenURL(GameConstants.marketingLink1);
                break;
            case 2:
                Application.OpenURL(GameConstants.marketingLink2);
                break;
            case 3:
                Application.OpenURL(GameConstants.marketingLink3);
                break;
     


        }

    }

    public void MoreApps()
    {
        btnSound.Play();
        //for more apps
        Application.OpenURL(GameConstants.moreAppsLink);
    }

    #endregion


    #region ExitPanelFunctions

    public void toggleExitScreen(bool val)
    {
        if (val)
        {
            exitPanel.SetActive(true);


        }
        else
        {
            exitPanel.SetActive(false);


        }

    }
    //this is from quit game
    public void YesExit()
    {
        // Ends the application; YesExit and NoResumePlay are the two answers offered on the exit
        // panel.
        Application.Quit();
    }
    public void NoResumePlay()
    {
        toggleExitScreen(false);
    }

    #endregion
}

//----------------------END MAINMENU SCRIPT---------------------
