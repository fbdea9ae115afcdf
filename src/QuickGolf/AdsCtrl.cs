/*
 * Wraps Google Mobile Ads for the game. A lazily created shared instance loads a rewarded video,
 * shows it only once loaded, and raises the static OnRewVideoFinished event when the user earns
 * the reward. InitAdmob must run before RewardedVideo is used, since it registers the callbacks
 * and starts the first load.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
namespace QuickGolf
{
    public class AdsCtrl
    {
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards.
        /// </summary>
        private static AdsCtrl instance;
        private const string AdmobRewardedVideoKey = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";

        public AdsCtrl()
        {
            
        }

        public static AdsCtrl GetInstance()
        {
            if (instance == null)
            {
                instance = new AdsCtrl();
            }
            return instance;
        }
        public void InitAdmob(InitData initDataObj)
        {
            RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Each closed ad triggers a new load, so another video is usually ready for the next
            // request.
            RewardBasedVideoAd.Instance.OnAdClosed += (sender, e) =>
            {
                RequestRewardBasedVideo();
            };
            RequestRewardBasedVideo();
        }
        public void AdmobShowBanner()
        {
            string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
            BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
        
        /// <summary>
        /// Starts with an empty handler, so Invoke has a target even when nothing has subscribed.
        /// </summary>
        public static event Action OnRewVideoFinished = () => { };

        public void RewardedVideo()
        {
            // Does nothing if no video has finished loading yet.
            if (IsUnityAdsReady())
            {
                RewardBasedVideoAd.Instance.Show();
            }
        }
        public bool IsUnityAdsReady()
        {
             return RewardBasedVideoAd.Instance.IsLoaded();
        }

        private void RequestRewardBasedVideo()
        {
            RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

            AdRequest request = new AdRequest.Builder().Build();
            
            rewardBasedVideo.LoadAd(request, AdmobRewardedVideoKey);
            Debug.Log("Requesting reward video");
            
        }

        public void HandleRewardBasedVideoRewarded(object sender, Reward args)
        {
            OnRewVideoFinished.Invoke();
        }
    }
    
}
