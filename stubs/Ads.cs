// Stand-ins for the ad services (Unity Ads, Google AdMob, Chartboost), not rebuilt: they reach no network
// and print what they would show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId)
        {
            Debug.Log("Unity Ads initialised for " + gameId);
            isInitialized = true;
        }

        /// <summary>
        /// Any placement is ready once initialised in this stub; the real Unity Ads reports
        /// readiness per placement.
        /// </summary>
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show() => Show("video");
        public static void Show(string placementId) => Show(placementId, null);

        /// <summary>The ad is watched to the end.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads shows " + placementId);
            // Always Finished, and at once; the real service can also report Skipped or Failed.
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public bool childDirected;

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder TagForChildDirectedTreatment(bool tag) { request.childDirected = tag; return this; }
            public AdRequest Build() => request;
        }

        public override string ToString() => childDirected ? "a child-directed request" : "a request";
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; this.position = position; }
        public void LoadAd(AdRequest request) => Debug.Log("AdMob banner " + adUnitId + " loaded with " + request);
        public void Show() => Debug.Log("AdMob banner shown at " + position);
        public void Hide() => Debug.Log("AdMob banner hidden");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob interstitial " + adUnitId + " loaded with " + request);
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        /// <summary>A loaded ad is shown, then the player closes it.</summary>
        public void Show()
        {
            if (!loaded) { Debug.Log("AdMob interstitial not loaded"); return; }
            Debug.Log("AdMob interstitial shown");
            // Loading is instant and closing happens inside Show in this stub; real AdMob loads
            // over the network and raises OnAdClosed only when the player dismisses the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
        public override string ToString() => "Default";
    }

    public static class Chartboost
    {
        internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
            Debug.Log("Chartboost interstitial cached at " + location);
        }

        public static void showInterstitial(CBLocation location) =>
            Debug.Log(cached.Contains(location) ? "Chartboost interstitial shown at " + location : "Chartboost has no interstitial cached at " + location);
    }
}
