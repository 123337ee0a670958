/*
 * One ad source, or the mediation over several: readiness, shows and the rotation threshold.
 */

namespace Clicker
{
    public interface IAdsManager
    {
        int Index { get; }
        int ShowsNumber { get; set; }
        bool IsRewardedReady { get; }
        bool IsSimpleReady { get; }
        bool IsVideoReady(AdsPlacement placement);
        void ShowRewarded(System.Action successCallback, AdsPlacement placement, string objectId);
        void ShowSimpleAd(AdsPlacement placement, string objectId);
        void UpdateAlternateNumber(int number);
    }
}
