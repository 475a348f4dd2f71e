// Stand-in for the Google Mobile Ads service (not the service): a banner that loads, shows and
// hides, and an interstitial that is loaded after LoadAd, shown by Show, dropped by Destroy, and
// closed by the host (as a user closing the ad), which raises OnAdClosed. It prints what it does.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        /// <summary>The newest banner made, for the host to look at.</summary>
        public static BannerView Last { get; private set; }
        public bool Loaded { get; private set; }
        public bool Shown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Last = this;
            Debug.Log("Ads: banner " + adUnitId + " made at " + position);
        }

        public void LoadAd(AdRequest request) { Loaded = true; }

        public void Show()
        {
            Shown = true;
            Debug.Log("Ads: banner shown");
        }

        public void Hide()
        {
            Shown = false;
            Debug.Log("Ads: banner hidden");
        }
    }

    public class InterstitialAd
    {
        bool loaded;
        public bool Shown { get; private set; }
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ads: interstitial loaded");
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>An interstitial shows once.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Shown = true;
            Debug.Log("Ads: interstitial shown");
        }

        public void Destroy()
        {
            loaded = false;
            Debug.Log("Ads: interstitial destroyed");
        }

        /// <summary>The host's part: the user closes the ad.</summary>
        public void Close()
        {
            if (!Shown) return;
            Shown = false;
            Debug.Log("Ads: interstitial closed");
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
