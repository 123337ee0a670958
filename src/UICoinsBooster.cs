/*
 * Offers a coin income booster for a rewarded ad, in two tiers. With no active x2 booster the
 * offer is x2 for incomeX2Seconds; while x2 runs it becomes x4 for incomeX4Seconds. Show and
 * onWatched each read the same two player timers to pick the tier, and Show doesn't open while x4
 * is active. After the ad, the booster time is added, today's day id is stored for that tier, and
 * the HUD's booster button is told to re-check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
    public class UICoinsBooster : UIBase {
        [SerializeField]
        GameObject objectX2;
        [SerializeField]
        GameObject objectX4;

        [SerializeField]
        Button buttonTake;

        [SerializeField]
        Text timeTextField;

        [SerializeField]
        Text timeNumbersField;

        [SerializeField]
        Text descField;

        protected override void Awake() {
            base.Awake();

            buttonTake.onClick.AddListener(() => {
                Core.Ads.ShowRewarded(onWatched, AdsPlacement.gold_booster, "gold_booster");
            });
        }

        void onWatched() {
            // A timer counts as active only if it exists and hasn't finished. A missing timer
            // means that booster isn't running.
            PlayerTimer x2Timer = Core.Player.Timers.GetTimerById(Core.Player.Timers.incomeBoosterTimerId);
            bool hasX2Income = x2Timer != null && !x2Timer.IsFinished;
            // The tier is read again here rather than reusing Show's result. So if x2 ended while
            // the ad played, the reward is x2 again, not x4.
            if (hasX2Income) {
                Core.Player.Timers.lastTakenX4Booster = Core.Time.DayUniqId;
                Core.Boosters.AddBoosterTime(BoosterType.IncomeX4, Core.GameData.Gameplay.incomeX4Seconds);
            } else {
                Core.Player.Timers.lastTakenX2Booster = Core.Time.DayUniqId;
                Core.Boosters.AddBoosterTime(BoosterType.Income, Core.GameData.Gameplay.incomeX2Seconds);
            }
            Hide();

            Core.UI.game.coinsBoosterButton.ForceCheck();
        }

        public override void Show() {
            PlayerTimer x2Timer = Core.Player.Timers.GetTimerById(Core.Player.Timers.incomeBoosterTimerId);
            bool hasX2Income = x2Timer != null && !x2Timer.IsFinished;

            PlayerTimer x4Timer = Core.Player.Timers.GetTimerById(Core.Player.Timers.incomeX4BoosterTimerId);
            bool hasX4Income = x4Timer != null && !x4Timer.IsFinished;
            if (hasX4Income) {
                // Returns before base.Show, so the panel stays hidden while x4 is active.
                return; // активен х4
            }

            objectX2.SetActive(!hasX2Income);
            objectX4.SetActive(hasX2Income);
            if (hasX2Income) {
                timeNumbersField.text = NUtils.FormatSecondsToTime(Core.GameData.Gameplay.incomeX4Seconds);
                // Minutes by integer division: 900 seconds gives 15, and a remainder under 60 is
                // dropped.
                timeTextField.text = string.Format(Core.Localizator.Get("for_n_minutes"), Core.GameData.Gameplay.incomeX4Seconds / 60);
                descField.text = Core.Localizator.Get("bonus_gold_desc_х4");
            } else {
                timeNumbersField.text = NUtils.FormatSecondsToTime(Core.GameData.Gameplay.incomeX2Seconds);
                // Hours by two integer divisions: 7200 seconds gives 2, while 5400 seconds gives
                // 1.
                timeTextField.text = string.Format(Core.Localizator.Get("for_n_hours"), (Core.GameData.Gameplay.incomeX2Seconds / 60) / 60);
                descField.text = Core.Localizator.Get("bonus_gold_desc");
            }
            
            base.Show();
        }
    }
}
