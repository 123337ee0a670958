/*
 * Plain stand-in for the Facebook Audience Network source, whose SDK this build has none of:
 * it is never ready and shows nothing. AdsManager keeps it off by default.
 */
using UnityEngine;

namespace Clicker
{
    public class FacebookAdsManager : MonoBehaviour, IAdsManager
    {
        public int Index { get { return 3; } }

        public int ShowsNumber { get; set; }

        public bool IsRewardedReady { get { return false; } }

        public bool IsSimpleReady { get { return false; } }

        public bool IsVideoReady(AdsPlacement placement)
        {
            return false;
        }

        public void ShowRewarded(System.Action successCallback, AdsPlacement placement, string objectId)
        {
        }

        public void ShowSimpleAd(AdsPlacement placement, string objectId)
        {
        }

        public void UpdateAlternateNumber(int number)
        {
        }
    }
}
