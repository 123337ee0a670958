/*
 * Shows an interstitial on menu clicks, at most once per Gameplay.periodicAdsSeconds of game time,
 * counted from the start of the game.
 */
using System;

namespace Clicker
{
    public class PeriodicAds
    {
        private DateTime lastShown = Core.Time.serverTime;

        public void Trigger()
        {
            if (Core.Player.NoAds != 0 || (Core.Time.serverTime - lastShown).TotalSeconds < Core.GameData.Gameplay.periodicAdsSeconds)
                return;
            if (!Core.Ads.IsVideoReady(AdsPlacement.periodic))
                return;
            lastShown = Core.Time.serverTime;
            Core.Ads.ShowSimpleAd(AdsPlacement.periodic, "periodic");
        }
    }
}
