using System;

namespace TalroDor.Ads {
    /// <summary>
    /// Passes each ad call to the network that sits as a component on the same object. An ad that
    /// is not ready is asked to cache instead of being shown.
    /// </summary>
    public class AdsManager : Singleton<AdsManager> {
        IBanner banner;
        IInterstitial interstitial;
        IVideoAds videoAds;
        IRewardedVideo rewardedVideo;

        void Start() {
            banner = GetComponent<IBanner>();
            interstitial = GetComponent<IInterstitial>();
            videoAds = GetComponent<IVideoAds>();
            rewardedVideo = GetComponent<IRewardedVideo>();
            banner.Init();
            interstitial.Init();
            videoAds.Init();
            rewardedVideo.Init();
        }

        public void ShowBanner() {
            banner.ShowBanner();
        }

        public void HideBanner() {
            banner.HideBanner();
        }

        public void ShowInterstitial() {
            if (interstitial.IsReadyInterstitial()) interstitial.ShowInterstitial(null);
            else interstitial.CacheInterstitial();
        }

        public void ShowVideoAds() {
            if (videoAds.IsReadyVideoAds()) videoAds.ShowVideoAds();
            else videoAds.CacheVideoAds();
        }

        /// <summary>
        /// success gets the network's outcome, or false when no video was ready.
        /// </summary>
        public void ShowRewardedVideo(Action<bool> success) {
            if (rewardedVideo.IsReadyRewardedVideo()) {
                rewardedVideo.ShowRewardedVideo(success);
            }
            else {
                rewardedVideo.CacheRewardedVideo();
                success(false);
            }
        }
    }
}
