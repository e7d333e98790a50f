/*
 * Keeps one persistent object that loads and shows banner, interstitial and rewarded ads through
 * the Google Mobile Ads SDK, all gated by hasAds. Interstitial and rewarded ads are loaded first
 * (LoadRegular, LoadReward) and shown later; the Show methods do nothing unless the ad exists and
 * reports it is loaded. ShowBanner instead requests a new banner, which is displayed from its load
 * callback.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its own GameObject, so only one
    /// survives scene loads.
    /// </summary>
    public static AdsManager Instance;
    private string appID = "YOUR_ADMOB_APP_ID";
    string bannerID = "YOUR_BANNER_AD_UNIT_ID";
    string regularID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    string rewardID = "YOUR_REWARDED_AD_UNIT_ID";

    public BannerView bannerView;
    public InterstitialAd interstitialAd;
    public RewardBasedVideoAd rewardAd;
    /// <summary>
    /// Checked before every load and show, and again in the banner load callback, so clearing it
    /// stops new requests and keeps a still-loading banner hidden.
    /// </summary>
    public bool hasAds = true;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        MobileAds.Initialize(appID);
    }

    void Start()
    {
    }

    public void ShowBanner()
    {
        if (hasAds)
        {
            RequestBannerAd();
        }
    }

    public void ShowReward()
    {
        if (hasAds && rewardAd != null && rewardAd.IsLoaded())
        {
            rewardAd.Show();
        }
    }

    public RewardBasedVideoAd GetReward()
    {
        return rewardAd;
    }

    public void LoadRegular()
    {
        if (hasAds)
        {
            RequestRegularAd();
        }
    }

    public void LoadReward()
    {
        if (hasAds)
        {
            RequestRewardAd();
        }
    }

    public void ShowRegular()
    {
        if (hasAds && interstitialAd != null && interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
    }

    private void RequestBannerAd()
    {
        // Destroys the previous banner before creating a new one, so repeated ShowBanner calls
        // replace the banner rather than adding another.
        bannerView?.Destroy();
        this.bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Top);
        this.bannerView.LoadAd(createRequest());
        this.bannerView.OnAdLoaded += this.HandleOnAdLoaded;
    }

    private void HandleOnAdLoaded(object sender,EventArgs args)
    {
        if (hasAds)
        {
            bannerView.Show();
        }
    }

    private void RequestRegularAd()
    {
        this.interstitialAd = new InterstitialAd(regularID);
        this.interstitialAd.LoadAd(createRequest());
    }

    private void RequestRewardAd()
    {
        // Uses the SDK's shared rewarded-ad instance rather than a new object; GetReward hands out
        // that same instance.
        this.rewardAd = RewardBasedVideoAd.Instance;
        this.rewardAd.LoadAd(createRequest(), rewardID);
    }

    private AdRequest createRequest()
    {
        return new AdRequest.Builder().Build();
    }
}
