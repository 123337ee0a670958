/*
 * Shows Unity Ads videos for game placements and reports their results to analytics and AppsFlyer.
 * A rewarded show stores the placement, object id and success callback in fields, and
 * HandleShowResult reads them back when the SDK reports the result; a plain show uses a closure
 * instead. ShowsNumber is a show counter kept in PlayerPrefs; updateIndex sets it back to zero
 * when the stored day id differs from the current one, and it runs only in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Clicker
{
    public class UnityAdsManager : MonoBehaviour, IAdsManager
    {
        private const string AndroidGameID = "YOUR_ANDROID_GAME_ID";
        private const string IOSGameID = "YOUR_IOS_GAME_ID";

        /// <summary>
        /// These three fields describe the latest rewarded show, and HandleShowResult reads them;
        /// ShowSimpleAd also overwrites placement and objectId.
        /// </summary>
        private AdsPlacement placement;
        private string objectId;
        private Action callback;

        public int Index
        {
            get { return 1; }
        }

        public int ShowsNumber
        {
            // Only HandleShowResult increments this value, so plain ads are not counted.
            get { return PlayerPrefs.GetInt("u5yvnt7845t5y273vxas", 0); }
            set { PlayerPrefs.SetInt("u5yvnt7845t5y273vxas", value); }
        }

        private long indexDayId
        {
            // The day id is stored as a string because PlayerPrefs has no long type; a missing or
            // unparsable value reads as 0, which makes updateIndex reset the counter unless the
            // current day id is also 0.
            get {
                try {
                    return long.Parse(PlayerPrefs.GetString("yrtvb89574tyv45876ty548", "0"));
                } catch (Exception) {
                    return 0L;
                }
            }
            set { PlayerPrefs.SetString("yrtvb89574tyv45876ty548", value.ToString()); }
        }

        private void updateIndex()
        {
            // The counter resets only when the day id changes, and only when this method runs, so
            // a session that spans a day change keeps the old count until the next Awake.
            long curDayId = Utils.DayId(DateTime.Now);
            if (indexDayId != curDayId) {
                ShowsNumber = 0;
                indexDayId = curDayId;
            }
        }

        public event Action onShown;

        public bool IsRewardedReady
        {
            get { return Advertisement.IsReady("rewardedVideo"); }
        }

        public bool IsSimpleReady
        {
            get { return Advertisement.IsReady("video"); }
        }

        private void Awake()
        {
#if UNITY_IPHONE
            Advertisement.Initialize(IOSGameID);
#else
            Advertisement.Initialize(AndroidGameID);
#endif

            updateIndex();
        }

        private string getPlacementId(AdsPlacement placement)
        {
            // Maps each game placement to a Unity Ads placement id; unlisted placements fall back
            // to "rewardedVideo". For example, periodic maps to "video", the same id that
            // IsSimpleReady checks.
            switch (placement) {
				
				case AdsPlacement.crystal_bank:
					return "crystals_bank";
				case AdsPlacement.crytstal_not_enough:
					return "crystals_nomoney";
                case AdsPlacement.mission:
                    return "mission";
                case AdsPlacement.money_box:
                    return "moneybox";
                case AdsPlacement.monster:
                    return "getmonster";
                case AdsPlacement.periodic:
                    return "video";
				case AdsPlacement.gold_booster:
					return "gold_booster";
				case AdsPlacement.monster_evolve:
					return "monster_evolve";
				case AdsPlacement.chest_open:
					return "chest_open";
				default:
                    return "rewardedVideo";
            }

        }

        public bool IsVideoReady(AdsPlacement placement)
        {
            return Advertisement.IsReady(getPlacementId(placement));
        }

        public void ShowRewarded(Action successCallback, AdsPlacement placement, string objectId)
        {
            // When the ad is not ready, only a log line is written and successCallback is never
            // called, so callers that need to respond must check IsVideoReady first.
            if (IsVideoReady(placement)) {
                callback = successCallback;
                this.placement = placement;
                this.objectId = objectId;
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show(getPlacementId(placement), options);
                // The watch is reported to AppsFlyer as soon as the show starts, before the result
                // is known.
                Core.AppsFlyer.TrackAdWatched(AdsNetwork.unity);
            } else {
                Debug.Log("revard don't ready");
            }
        }

        public void ShowSimpleAd(AdsPlacement placement, string objectId)
        {
            if (IsVideoReady(placement)) {
                this.placement = placement;
                this.objectId = objectId;
                // The lambda uses the captured placement and objectId parameters, not the fields,
                // so a later show cannot change what this result reports; a failure sends nothing.
                var options = new ShowOptions { resultCallback = result => {
                        switch (result) {
                            case ShowResult.Failed:
                                break;
                            case ShowResult.Skipped:
                                Core.Analytics.SendVideoAdsEvent(placement, AdsResult.canceled, objectId, AdsNetwork.unity);
                                Core.AppsFlyer.TrackAdWatched(AdsNetwork.unity);
                                break;
                            case ShowResult.Finished:
                                Core.Analytics.SendVideoAdsEvent(placement, AdsResult.watched, objectId, AdsNetwork.unity);
                                Core.AppsFlyer.TrackAdWatched(AdsNetwork.unity);
                                break;
                        }
                    }};
                Advertisement.Show(getPlacementId(placement), options);
            } else {
                Debug.Log("ShowSimpleAd does not ready");
            }
        }

        /// <summary>
        /// Only Finished runs the stored callback and onShown, and the callback is not cleared
        /// afterwards. Skipped sends a canceled analytics event, and Failed only logs.
        /// </summary>
        private void HandleShowResult(ShowResult result)
        {
            switch (result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Core.Analytics.SendVideoAdsEvent(placement, AdsResult.watched, objectId, AdsNetwork.unity);
                if (callback != null)
                    callback();
                if (onShown != null)
                    onShown();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
	            Core.Analytics.SendVideoAdsEvent(placement, AdsResult.canceled, objectId, AdsNetwork.unity);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
            }

            // Every result, including Skipped and Failed, adds one to the count.
            ShowsNumber++;
        }

        public void UpdateAlternateNumber(int number)
        {
        }
    }
}
