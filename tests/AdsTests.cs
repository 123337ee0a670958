/*
 * Jobs 23 to 27: ad mediation, the AdMob and Unity Ads networks, analytics and attribution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Clicker.Tests
{
    public class AdsTests : Scene
    {
        /// <summary>
        /// Tells which network served the latest ad from the printed output. Unity Ads wins if both
        /// lines appear, and it gives "none" if neither does.
        /// </summary>
        string Shown()
        {
            var printed = Printed();
            return printed.Contains("Unity Ads shown") ? "unity" : printed.Contains("AdMob rewarded") ? "admob" : "none";
        }

        [Fact]
        public void MediationStartsAtUnityThenRotatesAndSkipsSourcesNotReady()
        {
            // The test expects Printed to return only what was printed since its last call, so
            // this first call sets the starting point for the first Shown.
            Printed();
            Core.Ads.ShowRewarded(null, AdsPlacement.mission, "m");
            Assert.Equal("unity", Shown());
            // The key under which Unity shows are counted (see the Unity Ads test below) is set to
            // 5. From then on the mediation is expected to turn to AdMob.
            PlayerPrefs.SetInt("u5yvnt7845t5y273vxas", 5);
            Core.Ads.ShowRewarded(null, AdsPlacement.mission, "m");
            Assert.Equal("admob", Shown());
            Core.Ads.ShowRewarded(null, AdsPlacement.mission, "m");
            Assert.Equal("unity", Shown());
            Core.Ads.ShowRewarded(null, AdsPlacement.mission, "m");
            // Unity again, since AdMob showed on the previous call and no Frame has run since, so
            // it is the source not ready that the test name says is skipped.
            Assert.Equal("unity", Shown());
            Frame();
            // Even after a frame and with the alternate number set to 100, the next rewarded ad is
            // still expected from Unity Ads.
            Core.Ads.UpdateAlternateNumber(100);
            Core.Ads.ShowRewarded(null, AdsPlacement.mission, "m");
            Assert.Equal("unity", Shown());
        }

        [Fact]
        public void MediationTogglesSourcesAndKeepsTheBannerOnAdMob()
        {
            Core.Ads.SetEnabledUnityAds(false);
            Printed();
            Core.Ads.ShowRewarded(null, AdsPlacement.mission, "m");
            Assert.Equal("admob", Shown());
            // With Unity Ads off and AdMob just used, no rewarded source counts as ready until a
            // Frame runs.
            Assert.False(Core.Ads.IsRewardedReady);
            Frame();
            Core.Ads.SetEnabledUnityAds(true);
            Core.Ads.SetEnabledAdmobAds(false);
            Core.Ads.ShowRewarded(null, AdsPlacement.mission, "m");
            Assert.Equal("unity", Shown());
            Core.Ads.ShowBottomBanner();
            Core.Ads.HideBottomBanner();
            Core.Ads.ShowBottomBanner();
            // Only lines containing "banner" are kept. Show, hide and show each print once, in
            // order, on AdMob, even though AdMob was disabled for rewarded ads just above.
            Assert.Equal(new[] { "AdMob banner shown", "AdMob banner hidden", "AdMob banner shown" }, Printed().Split('\n').Where(l => l.Contains("banner")));
        }

        [Fact]
        public void AdMobRewardedRunsTheCallbackOnceAndReportsIt()
        {
            Core.Ads.SetEnabledUnityAds(false);
            int rewarded = 0;
            Printed();
            Core.Ads.ShowRewarded(() => rewarded++, AdsPlacement.crystal_bank, "gems");
            // The AdMob reward is not given during ShowRewarded itself. The callback has run
            // exactly once after two frames.
            Assert.Equal(0, rewarded);
            Frame();
            Frame();
            Assert.Equal(1, rewarded);
            var printed = Printed();
            Assert.Contains("AppMetrica video_ads_watch placement=crystal_bank, result=watched, object_id=gems, network=admob", printed);
            Assert.Contains("AppsFlyer ad_watched network=admob", printed);
            // After the one AdMob reward, the count stored under this key is 1, and a new rewarded
            // ad is ready again.
            Assert.Equal(1, PlayerPrefs.GetInt("cn7r84tbc8347xn73t4xb3ed"));
            Assert.True(Core.Ads.IsRewardedReady);
        }

        [Fact]
        public void AdMobInterstitialReportsItsCloseAndReloads()
        {
            Core.Ads.SetEnabledUnityAds(false);
            Printed();
            Core.Ads.ShowSimpleAd(AdsPlacement.periodic, "periodic");
            var printed = Printed();
            Assert.Contains("AdMob interstitial shown", printed);
            // The interstitial is reported with result=canceled, while the Unity Ads simple ad
            // below reports watched. It is ready again without any Frame.
            Assert.Contains("AppMetrica video_ads_watch placement=periodic, result=canceled, object_id=periodic, network=admob", printed);
            Assert.True(Core.Ads.IsSimpleReady);
        }

        [Fact]
        public void UnityAdsMapsPlacementsCountsShowsAndResetsTheCountOnANewDay()
        {
            int rewarded = 0;
            Printed();
            Core.Ads.ShowRewarded(() => rewarded++, AdsPlacement.crystal_bank, "gems");
            Core.Ads.ShowSimpleAd(AdsPlacement.money_box, "box");
            var printed = Printed();
            // Unity Ads pays the reward at once, with no Frame needed. The placements are renamed
            // as crystal_bank to crystals_bank and money_box to moneybox.
            Assert.Equal(1, rewarded);
            Assert.Contains("Unity Ads shown crystals_bank", printed);
            Assert.Contains("AppMetrica video_ads_watch placement=crystal_bank, result=watched, object_id=gems, network=unity", printed);
            Assert.Contains("Unity Ads shown moneybox", printed);
            Assert.Contains("AppMetrica video_ads_watch placement=money_box, result=watched, object_id=box, network=unity", printed);
            // After one rewarded and one simple Unity show, the stored count is 1.
            Assert.Equal(1, PlayerPrefs.GetInt("u5yvnt7845t5y273vxas"));
            Core.CreateInstance<UnityAdsManager>();
            // A new manager leaves the count alone while the string key below is unset.
            Assert.Equal(1, PlayerPrefs.GetInt("u5yvnt7845t5y273vxas"));
            PlayerPrefs.SetString("yrtvb89574tyv45876ty548", "1");
            Core.CreateInstance<UnityAdsManager>();
            // With that key set to "1", creating another manager clears the count to 0, which is
            // the new-day case of the test name.
            Assert.Equal(0, PlayerPrefs.GetInt("u5yvnt7845t5y273vxas"));
        }

        [Fact]
        public void AnalyticsReportsEachEventWithItsParameters()
        {
            Printed();
            Core.Analytics.SendEpochUnlockEvent(2, 1);
            // Parameters come out in argument order: (6, 1, 6) prints monster_id=6, planet_id=1,
            // monster_rank=6.
            Core.Analytics.SendMonsterUnlockEvent(6, 1, 6);
            Core.Analytics.SendUpgradeEvent(UpgradeType.MergeBonus, 2, 1);
            // Prints currency_name=Hard, value=5, monster_id=creature_pebble, planet_id=1,
            // monster_rank=1. The enum is printed by name, as UpgradeType is above.
            Core.Analytics.SendMonsterEvent(MoneyType.Hard, 5, "creature_pebble", "1", 1);
            Core.Analytics.SendMissionEvent("mission_cave", 1800, "hard");
            // Floats print without padding, so 1.5f gives offer_price=1.5.
            Core.Analytics.SendOfferEvent("starter", 1.5f, "gems", 60, 3, "buy");
            Core.Analytics.SendPaymentEvent("vip", "USD", 2.5f, "t1");
            Core.Analytics.SendTutorialEvent(3);
            Core.Analytics.SendPlanetUnlockEvent(2);
            Assert.Equal(new[] {
                "AppMetrica level_unlock level_id=2, planet_id=1",
                "AppMetrica moster_unlock monster_id=6, planet_id=1, monster_rank=6",
                "AppMetrica upgrade_purchse item_id=MergeBonus, level=2, planet_id=1",
                "AppMetrica monster_purchase currency_name=Hard, value=5, monster_id=creature_pebble, planet_id=1, monster_rank=1",
                "AppMetrica missions mission_id=mission_cave, mission_time=1800, reward=hard",
                "AppMetrica offer offer_name=starter, offer_price=1.5, offer_content=gems, offer_duration=60, offer_purchase_time=3, offer_action=buy",
                "AppMetrica payment_succeed inapp_id=vip, currency=USD, price=2.5, transaction_id=t1",
                "AppMetrica tutorial step=3",
                "AppMetrica planet_unlock planet_id=2",
            }, Printed().Split('\n', StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void AttributionTracksAdsWatchedAndRichEvents()
        {
            Printed();
            Core.AppsFlyer.TrackAdWatched(AdsNetwork.unity);
            // The event name prints first, then each dictionary pair as key=value joined by ", "
            // in the order added, so this gives "level_up level=3, name=sea".
            Core.AppsFlyer.TrackEvent(new Dictionary<string, object> { { "level", 3 }, { "name", "sea" } }, "level_up");
            var printed = Printed();
            Assert.Contains("AppsFlyer ad_watched network=unity", printed);
            Assert.Contains("AppsFlyer level_up level=3, name=sea", printed);
        }
    }
}
