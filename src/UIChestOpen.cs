/*
 * Shows the chest offer. Once per day, by Utils.DayId, a free open button appears; otherwise an
 * ad-backed open button appears. Either path hides this panel and shows Core.UI.chestReward. Only
 * the free path writes today's day id to PlayerPrefs, and Show compares against that value to
 * choose which button appears. Closing hides the panel and the HUD's chest button, then calls
 * ShowAfterNMinutes(30) on that button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
    public class UIChestOpen : UIBase {
        [SerializeField]
        private Button openBtn;
        [SerializeField]
        private Button openAdsBtn;
        [SerializeField]
        private Button closeBtn;

        /// <summary>
        /// Kept as text because PlayerPrefs has no long setter. A missing key parses to 0.
        /// </summary>
        private long lastOpenedDayId {
            get {
                return System.Int64.Parse(PlayerPrefs.GetString("ueirwtbc578et6b2673734", "0"));
            }
            set {
                PlayerPrefs.SetString("ueirwtbc578et6b2673734", value.ToString());
            }
        }

        /// <summary>
        /// Stored as DateTime ticks in text. A missing key gives a DateTime of tick 0.
        /// </summary>
        private System.DateTime nextEvolveBonusAvailable {
            get {
                long bonusTicks = System.Int64.Parse(PlayerPrefs.GetString("ruetvhnruivghrnite", "0"));
                return new System.DateTime(bonusTicks);
            }
            set {
                PlayerPrefs.SetString("ruetvhnruivghrnite", value.Ticks.ToString());
            }
        }

        protected override void Awake() {
            base.Awake();
            openBtn.onClick.AddListener(() => {
                Hide();
                Core.UI.chestReward.Show();
                lastOpenedDayId = Utils.DayId(System.DateTime.Now);
                Core.Analytics.SendChestEvent("free_chest");
            });

            openAdsBtn.onClick.AddListener(() => {
                if (Core.Ads.IsVideoReady(AdsPlacement.chest_open)) {
                    // Disabled before the ad starts so further taps can't request another ad. Show
                    // re-enables it.
                    openAdsBtn.interactable = false;
                    Core.Ads.ShowRewarded(onWatched, AdsPlacement.chest_open, "chest_open");
                }
            });

            closeBtn.onClick.AddListener(() => {
                Hide();
                Core.UI.game.chestBtn.SetActive(false);
                Core.UI.game.chestBtn.ShowAfterNMinutes(30);
            });
        }

        private void onWatched() {
            Hide();
            Core.UI.chestReward.Show();
            Core.Analytics.SendChestEvent("video_ads");
        }

        public override void Show() {
            // The two buttons never show together: free open when the stored day differs from
            // today, ad open when it matches.
            openBtn.gameObject.SetActive(lastOpenedDayId != Utils.DayId(System.DateTime.Now));
            openAdsBtn.gameObject.SetActive(lastOpenedDayId == Utils.DayId(System.DateTime.Now));
            openAdsBtn.interactable = true;
            base.Show();
        }
    }
}
