/*
 * Defines ad capability interfaces that all extend a base with Init and Name, along with enums for
 * networks, editor tabs, child privacy and banner position. Each network enum currently holds only
 * NULL.
 */
using UnityEngine;

namespace TalroDor
{
    namespace Ads {
        public interface IBanner : IIBase {
            void ShowBanner();
            void HideBanner();
            void DestroyBanner();
        }

        public interface IIBase {
            void Init();
            string Name();
        }

        public interface IInterstitial : IIBase {
            bool IsReadyInterstitial();
            /// <summary>
            /// Startup interstitials have their own readiness check, caching and show calls, kept
            /// apart from the regular ones.
            /// </summary>
            bool IsReadyInterstitialStartup();

            void CacheInterstitial();
            void CacheInterstitialStartup();

            /// <summary>
            /// The show result comes back as a bool through the callback instead of as a return
            /// value.
            /// </summary>
            void ShowInterstitial(System.Action<bool> succes);
            void ShowInterstitialStartup(System.Action<bool> succes);

            /// <summary>
            /// Open and close notifications are separate calls that implementers receive.
            /// </summary>
            void NotifyInterstitialOpened();
            void NotifyInterstitialClosed();
        }

        public interface IRewardedVideo : IIBase {
            bool IsReadyRewardedVideo();
            void CacheRewardedVideo();
            void ShowRewardedVideo(System.Action<bool> success);
        }

        public interface IVideoAds : IIBase {
            bool IsReadyVideoAds();
            void CacheVideoAds();
            void ShowVideoAds();

            void NotifyVideoInterstitialOpened();
            void NotifyVideoInterstitialClosed();
        }
    }

    public enum VSTab {
        Welcome,
        AdsSettings
    };
}

public enum BannerNetwork {
    NULL
};

public enum InterstitialNetwork {
    NULL
};

public enum VideoNetwork {
    NULL
};

public enum RewardedVideoNetwork {
    NULL
};

/// <summary>
/// NONE lets a choice be left unset, next to the two explicit privacy settings.
/// </summary>
public enum ChildrenPrivacy {
    ChildDirected,
    NotChildDirected,
    NONE
};

public enum FacebookBannerPosition {
    Top,
    Bottom
};
