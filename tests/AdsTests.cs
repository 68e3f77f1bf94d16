/*
 * xUnit makes a new AdsTests for each test, so Load is called before every test. The tests click
 * the ad buttons and count the lines that the ad network logs.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest {
    public AdsTests() { Load(); }

    static bool CoinPanelOpen => Get<AllAdsManager>("AllAdsManager").GetCoinPanel.activeInHierarchy;

    [Fact]
    public void EachAdButtonShowsItsAdAndTheRewardedVideoOpensTheCoinPanel() {
        Click("Popup");
        Click("VideoAds");
        Assert.False(CoinPanelOpen);
        Click("RewardedVideo");
        Assert.Equal(1, Logged("Ads: interstitial shown"));
        Assert.Equal(1, Logged("Ads: video shown"));
        Assert.Equal(1, Logged("Ads: rewarded video watched"));
        Assert.True(CoinPanelOpen);
    }

    [Fact]
    public void ARewardedVideoThatIsNotReadyReportsFalse() {
        // Not ready, AdsManager caches instead and reports false, so nothing is watched and the
        // coin panel stays closed.
        Get<AdNetworkStandIn>("AdsManager").rewardedVideoReady = false;
        Click("RewardedVideo");
        Assert.Equal(0, Logged("Ads: rewarded video watched"));
        Assert.False(CoinPanelOpen);
    }

    [Fact]
    public void TheShopShowsTheBannerAndOnceMoreASecondLater() {
        Player.Shop();
        Assert.Equal(1, Logged("Ads: banner shown"));
        // One second is 60 frames.
        Engine.Run(1f);
        Assert.Equal(2, Logged("Ads: banner shown"));
    }
}
