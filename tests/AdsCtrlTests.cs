/*
 * Resets the shared video ad to a fresh unloaded one, then checks that a rewarded video before
 * InitAdmob gives no reward, and after it gives exactly one and leaves a video loaded.
 */
using GoogleMobileAds.Api;
using QuickGolf;
using Xunit;

public class AdsCtrlTests
{
    [Fact]
    public void RewardedVideoDoesNothingBeforeInitThenRewardsOnceAndLoadsTheNext()
    {
        typeof(RewardBasedVideoAd).GetProperty("Instance").SetValue(null, new RewardBasedVideoAd());
        AdsCtrl ads = AdsCtrl.GetInstance();
        int rewards = 0;
        AdsCtrl.OnRewVideoFinished += () => rewards++;

        ads.RewardedVideo();
        Assert.Equal(0, rewards);
        ads.InitAdmob(new InitData());
        ads.RewardedVideo();
        Assert.Equal(1, rewards);
        Assert.True(ads.IsUnityAdsReady());
    }
}
