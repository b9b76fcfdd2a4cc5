/*
 * Drives the MainMenu scene and the ad manager through host commands and static calls. The tests
 * check saved prefs, panel visibility, the links opened and the ad lines printed to Output.
 * MainMenuTests cover the first-start save, the exit panel, links, navigation and the music object
 * kept across scene loads. AdsManagerTests cover the setup and display of each ad, banner options
 * set before the scripts wake, and the behaviour once ads are removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void FirstStartSavesOneUnlockedLevelAndRemovedAdsHideTheButton()
    {
        Load("MainMenu");
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.unlockedLevels));
        Assert.True(Active("RemoveAdsButton"));

        // The values are saved before the reload, which then keeps 4 rather than writing 1 again
        // and hides the remove-ads button.
        PlayerPrefs.SetInt(GameConstants.unlockedLevels, 4);
        PlayerPrefs.SetInt(GameConstants.removeAds, 1);
        Run("load MainMenu", "wait 0.02");
        Assert.Equal(4, PlayerPrefs.GetInt(GameConstants.unlockedLevels));
        Assert.False(Active("RemoveAdsButton"));
    }

    [Fact]
    public void EscapeOpensTheExitPanel()
    {
        Load("MainMenu");
        Run("key Escape");
        Assert.True(Active("ExitPanel"));
        Assert.Contains("Chartboost interstitial shown at Default", Output);
        Run("click MainMenu NoResumePlay");
        Assert.False(Active("ExitPanel"));
        Run("click MainMenu YesExit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Load("MainMenu");
        Run("click MainMenu RateUs", "click MainMenu MoreApps", "click MainMenu Marketing 2", "click MainMenu Marketing 4");
        string[] opened = Output.Split('\n').Where(l => l.StartsWith("open ")).ToArray();
        // Marketing 2 opens marketingLink2, but Marketing 4 prints no open line, so exactly three
        // pages are expected.
        Assert.Equal(new[] { "open " + GameConstants.rateUsLink, "open " + GameConstants.moreAppsLink, "open " + GameConstants.marketingLink2 }, opened);
    }

    [Fact]
    public void PlayShowsTheAdsAndLandsInLevelSelection()
    {
        Load("MainMenu");
        Run("click MainMenu toLevelSelection");
        Assert.Contains("Unity Ads shows Interstitial\nThe ad was successfully shown.\nAdMob interstitial shown", Output);
        Assert.True(Active("LevelSelection"));
    }

    [Fact]
    public void VehiclesOpensVehicleSelection()
    {
        Load("MainMenu");
        Run("click MainMenu toVehicleSelection");
        Assert.True(Active("CharacterSelection"));
    }

    [Fact]
    public void ReturningToMainMenuKeepsTheFirstMusic()
    {
        Load("MainMenu");
        BgSoundController first = BgSoundController.Instance;
        // Leaving for another scene and coming back leaves exactly one BgSound object, the one
        // made on the first load.
        Run("load VehicleSelection", "load MainMenu", "wait 0.02");
        Assert.Same(first, Get<BgSoundController>("BgSound"));
        Assert.Single(Engine.objects, g => g.name == "BgSound");
    }

    [Fact]
    public void MarketingButtonsGetTheIconsAndOpenStorePages()
    {
        Load("MainMenu");
        Marketing marketing = Get<Marketing>("Marketing");
        // Each button's Image gets the icon at the same index.
        Assert.Equal(marketing.icons, marketing.buttons.Select(b => b.GetComponent<UnityEngine.UI.Image>().sprite));
        Run("click Marketing marketingLink 3", "click Marketing marketingLink 0");
        // The output must hold app 3's store page followed directly by the line MarketingLink
        // Default.
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.app3\nMarketingLink Default", Output);
    }
}

public class AdsManagerTests : GameTest
{
    [Fact]
    public void SetsUpAndShowsEachAd()
    {
        Load("MainMenu");
        TsAdsManager.ShowAdmobInterstitial();
        TsAdsManager.ShowUnityAd();
        TsAdsManager.ShowChartboost();
        foreach (string line in new[] { "AdMob banner banner-id loaded with a request", "AdMob banner shown at Top", "AdMob interstitial interstitial-id loaded",
            "Unity Ads initialised for unity-game-id", "Chartboost interstitial cached", "AdMob interstitial shown", "Unity Ads shows", "Chartboost interstitial shown" })
            Assert.Contains(line, Output);
    }

    [Fact]
    public void BottomBannerAndChildDirectedRequestsForGame2D()
    {
        Load("MainMenu", () =>
        {
            // These are set inside setup so they are in place before the scripts wake, as a scene
            // file's values would be.
            Get<TsAdsManager>("Ads").BannerPosition = AMPosition.Bottom;
            Get<TsAdsManager>("Ads").GameGenre = GameType.Game2D;
        });
        Assert.Contains("AdMob banner banner-id loaded with a child-directed request\nAdMob banner shown at Bottom", Output);
    }

    [Fact]
    public void RemovedAdsLoadAndShowNothingButTheBannerStillWorks()
    {
        PlayerPrefs.SetInt(GameConstants.removeAds, 1);
        Load("MainMenu");
        TsAdsManager.ShowAdmobInterstitial();
        TsAdsManager.ShowUnityAd();
        TsAdsManager.ShowChartboost();
        // The whole Output is compared, so any ad line printed by the three Show calls would fail
        // the test.
        Assert.Equal("scene MainMenu\nasdf\n0\n1\n2\n", Output);
        TsAdsManager.VisibleAdmob();
        TsAdsManager.HideAdmob();
        Assert.EndsWith("AdMob banner shown at Top\nAdMob banner hidden\n", Output);
        // With ads removed, the interstitial is never loaded.
        Assert.False(Get<GoogleAdsControl>("Ads").ins.IsLoaded());

        Run("click MainMenu toLevelSelection");
        // The Play button still reaches level selection, but no ad's shows line is printed on the
        // way.
        Assert.DoesNotContain("shows", Output);
        Assert.True(Active("LevelSelection"));
    }
}
