/*
 * Runs the chest reward wheel. Show fixes the reward before the spin: Chest.Get(3) until the first
 * reward has been taken, a random entry afterwards. It passes that reward to the roulette with
 * onRouletteFinished as the callback. Spinning hides nothing until the roulette calls back, which
 * swaps the spin button for OK. OK grants the reward and records in PlayerPrefs that the first
 * reward was taken.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
    public class UIChestReward : UIBase {
        [SerializeField]
        private Button okBtn;
        [SerializeField]
        private Button spinButton;
        [SerializeField]
        private Roulette roulette;

        private ChestItem targetReward;

        protected override void Awake() {
            base.Awake();
            spinButton.onClick.AddListener(() => {
                roulette.StartSpin();
                // Disabled so a second tap can't restart the spin while it runs. Show turns it
                // back on.
                spinButton.interactable = false;
                Core.UI.game.chestBtn.SetActive(false);
            });

            okBtn.onClick.AddListener(() => {
                // targetReward is assigned in Show, so it is null only if OK fires before any
                // Show.
                if (targetReward != null) {
                    targetReward.Take("chest_reward", false);
                    FirstRewardTaken = true;
                }
                Hide();
            });
        }

        /// <summary>
        /// The key's presence is the flag. The stored value is never read, and setting false
        /// deletes the key.
        /// </summary>
        private bool FirstRewardTaken {
            get {
                return PlayerPrefs.HasKey("43v89netyc8nert3cn834crt");
            }
            set {
                if (value) {
                    PlayerPrefs.SetInt("43v89netyc8nert3cn834crt", 1);
                } else {
                    PlayerPrefs.DeleteKey("43v89netyc8nert3cn834crt");
                }
            }
        }

        public override void Show() {
            base.Show();
            if (FirstRewardTaken) {
                targetReward = Core.GameData.Chest.GetRandom();
            } else {
                targetReward = Core.GameData.Chest.Get(3);
            }
            spinButton.interactable = true;
            spinButton.gameObject.SetActive(true);
            okBtn.gameObject.SetActive(false);
            // The outcome is already decided here. The roulette only plays towards it and then
            // calls onRouletteFinished.
            roulette.PreInit(targetReward, onRouletteFinished);
        }

        private void onRouletteFinished() {
            spinButton.gameObject.SetActive(false);
            okBtn.gameObject.SetActive(true);
            Debug.Log("taken reward " + targetReward.id + " " + targetReward.value + " " + targetReward.valueInt + " " + targetReward.type);
        }
    }
}
