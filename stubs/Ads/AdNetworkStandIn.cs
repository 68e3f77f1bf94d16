// Stand-in for the ad networks: ad services are not rebuilt. It logs what it shows or hides, is
// ready after Init, and reports a watched rewarded video as a success.
using System;
using TalroDor.Ads;
using UnityEngine;

public class AdNetworkStandIn : MonoBehaviour, IBanner, IInterstitial, IVideoAds, IRewardedVideo {
    /// <summary>Set by Init and by caching; a test may clear one to meet an ad that has not loaded.</summary>
    public bool interstitialReady, videoAdsReady, rewardedVideoReady;

    public void Init() {
        interstitialReady = videoAdsReady = rewardedVideoReady = true;
    }

    public string Name() {
        return "Ad network stand-in";
    }

    public void ShowBanner() { Debug.Log("Ads: banner shown"); }
    public void HideBanner() { Debug.Log("Ads: banner hidden"); }
    public void DestroyBanner() { Debug.Log("Ads: banner destroyed"); }

    public bool IsReadyInterstitial() { return interstitialReady; }
    public bool IsReadyInterstitialStartup() { return interstitialReady; }
    public void CacheInterstitial() { interstitialReady = true; }
    public void CacheInterstitialStartup() { interstitialReady = true; }

    public void ShowInterstitial(Action<bool> succes) {
        Debug.Log("Ads: interstitial shown");
        succes?.Invoke(true);
    }

    public void ShowInterstitialStartup(Action<bool> succes) { ShowInterstitial(succes); }
    public void NotifyInterstitialOpened() { }
    public void NotifyInterstitialClosed() { }

    public bool IsReadyVideoAds() { return videoAdsReady; }
    public void CacheVideoAds() { videoAdsReady = true; }
    public void ShowVideoAds() { Debug.Log("Ads: video shown"); }
    public void NotifyVideoInterstitialOpened() { }
    public void NotifyVideoInterstitialClosed() { }

    public bool IsReadyRewardedVideo() { return rewardedVideoReady; }
    public void CacheRewardedVideo() { rewardedVideoReady = true; }

    public void ShowRewardedVideo(Action<bool> success) {
        Debug.Log("Ads: rewarded video watched");
        success(true);
    }
}
