/*
 * Wraps Google Mobile Ads to preload and show one interstitial, one rewarded video and a bottom
 * banner, and reports each show to analytics and attribution. Awake initializes the SDK, hooks the
 * rewarded reward and close events, and starts all three loads. Those SDK handlers only set flags.
 * onUpdate, subscribed to the global per-frame event, reads the flags while a rewarded show is in
 * progress, then runs the success callback, sends the result and clears state. ShowRewarded
 * therefore has to store the callback and reset both flags before calling Show.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

namespace Clicker
{
public class AdmobManager : MonoBehaviour, IAdsManager
{
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private BannerView bannerView;
    private AdsPlacement placement;
    private string objectId;
    private bool watchingVideo;
    private bool _videoCompleted;
    private bool _videoClosed;
    private System.Action callback;
    private bool bannerRequested;

    /// <summary>
    /// AdsManager sorts its sources by this value, ascending, whenever a network is toggled on or
    /// off.
    /// </summary>
    public int Index
    {
        get
        {
            return 2;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs, so the count of shows started here survives restarts; every rewarded or
    /// interstitial show adds one.
    /// </summary>
    public int ShowsNumber
    {
        get
        {
            return PlayerPrefs.GetInt("cn7r84tbc8347xn73t4xb3ed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("cn7r84tbc8347xn73t4xb3ed", value);
        }
    }

	public bool IsRewardedReady
    {
        get
        {
            return rewardBasedVideo.IsLoaded();
        }
    }

    public bool IsSimpleReady
    {
        get
        {
            return interstitial.IsLoaded();
        }
    }

    #region NOTE IDS

    private string BottomBannerId
    {
        get
        {
            return "YOUR_ADMOB_BOTTOM_BANNER_ID";
        }
    }

    private string InterstitialId
    {
        get
        {
            return "YOUR_ADMOB_INTERSTITIAL_ID";
        }
    }

    private string RewardedVideoId
    {
        get
        {
            return "YOUR_ADMOB_REWARDED_VIDEO_ID";
        }
    }

    #endregion

    private void Awake()
    {
        init();
    }

    private void init()
    {
        string appId = "YOUR_ADMOB_APP_ID";

        MobileAds.Initialize(appId);

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        RequestInterstitial();
        RequestRewardBasedVideo();
        RequestBanner();

        GlobalEvents.onUpdate += onUpdate;
    }

    /// <summary>
    /// The periodic placement is served by the interstitial; every other placement uses the
    /// rewarded video.
    /// </summary>
    public bool IsVideoReady(AdsPlacement placement)
    {
        switch (placement)
        {
            case AdsPlacement.periodic:
                return IsSimpleReady;
            default:
                return IsRewardedReady;
        }
    }

    /// <summary>
    /// A reward sets _videoCompleted and a close sets _videoClosed; only the close branch requests
    /// the next rewarded video.
    /// </summary>
    void onUpdate()
    {
        if (watchingVideo)
        {
            // The stored callback grants the reward, then is cleared so a later frame cannot run
            // it a second time.
            if (_videoCompleted)
            {
                Core.Analytics.SendVideoAdsEvent(placement, AdsResult.watched, objectId, AdsNetwork.admob);
                if (callback != null)
                    callback();
                callback = null;
                watchingVideo = false;
            }

            if (_videoClosed)
            {
                RequestRewardBasedVideo();
                Core.Analytics.SendVideoAdsEvent(placement, AdsResult.canceled, objectId, AdsNetwork.admob);
                callback = null;
                watchingVideo = false;
            }
        }
    }

    /// <summary>
    /// RequestBanner creates the banner view without loading it, so the first call here loads it
    /// and later calls only re-show it.
    /// </summary>
    public void ShowBottomBanner()
    {
        if (!bannerRequested)
        {
            bannerRequested = true;
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
        else
            bannerView.Show();
    }

    public void HideBottomBanner()
    {
        bannerView.Hide();
    }

    public void ShowRewarded(System.Action successCallback, AdsPlacement placement, string objectId)
    {
        if (IsVideoReady(placement))
        {
            // Both flags are reset so results left over from an earlier show don't fire for this
            // one on the next update.
            callback = successCallback;
            this.placement = placement;
            this.objectId = objectId;
            watchingVideo = true;
            _videoClosed = false;
            _videoCompleted = false;
            rewardBasedVideo.Show();

            // Counted and reported when the show starts, whatever the outcome turns out to be.
            ShowsNumber++;
            Core.AppsFlyer.TrackAdWatched(AdsNetwork.admob);
        }
        else
        {
            Debug.Log("revard don't ready");
        }
    }

    public void ShowSimpleAd(AdsPlacement placement, string objectId)
    {
        if (IsVideoReady(placement))
        {
            // Stored only for the canceled event that HandleSimpleBasedVideoClosed sends.
            this.placement = placement;
            this.objectId = objectId;
            interstitial.Show();

            ShowsNumber++;
            Core.AppsFlyer.TrackAdWatched(AdsNetwork.admob);
        }
        else
        {
            Debug.Log("ShowSimpleAd does not ready");
        }
    }

	/// <summary>
	/// Builds a fresh InterstitialAd on each call and attaches the close handler to that new
	/// object; it runs at init and after every close.
	/// </summary>
	private void RequestInterstitial()

	{

		// Initialize an InterstitialAd.

		interstitial = new InterstitialAd(InterstitialId);



		// Called when the ad is closed.

		interstitial.OnAdClosed += HandleSimpleBasedVideoClosed;



		// Create an empty ad request.

        AdRequest request = new AdRequest.Builder().Build();



		// Load the interstitial with the request.

		interstitial.LoadAd(request);

	}



	/// <summary>
	/// Every interstitial close is reported as canceled, and loading of the next interstitial
	/// starts at once.
	/// </summary>
	void HandleSimpleBasedVideoClosed (object sender, EventArgs e)

	{

		RequestInterstitial();

        Core.Analytics.SendVideoAdsEvent(placement, AdsResult.canceled, objectId, AdsNetwork.admob);

    }

    private void RequestBanner()
    {
        bannerView = new BannerView(BottomBannerId, AdSize.Banner, AdPosition.Bottom);
    }

    private void RequestRewardBasedVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        // Reloads the shared RewardBasedVideoAd instance, whose handlers were attached once in
        // init.
        rewardBasedVideo.LoadAd(request, RewardedVideoId);
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoClosed event received");

        _videoClosed = true;
    }

    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        _videoCompleted = true;
    }

    /// <summary>
    /// No effect here; the alternation threshold is kept in AdsManager.
    /// </summary>
    public void UpdateAlternateNumber(int number)
    {       
    }
}
}
