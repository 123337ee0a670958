/*
 * One entry in the mission list, tied to a fixed mission id set in the inspector. Init wires the
 * start button to create that mission and swap the list panel for the active-mission panel.
 * UpdateUI decides whether the entry is visible and fills in its name, icon, duration and rewards
 * from mission data.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class MissionListItem : MonoBehaviour
    {
        #region Serialized

        [SerializeField] int missionId;
        [SerializeField] Button startBtn;
        [SerializeField] Text timeField;
        [SerializeField] GameObject[] rewardObjects;
        [SerializeField] Text softRewardField;
        [SerializeField] Text hardRewardField;
        [SerializeField] Text nameField;
        [SerializeField] Image iconImage;

        #endregion

        #region Objects
        public void Init()
        {
            startBtn.onClick.AddListener(() =>
            {
                Core.Player.Missions.CreateMission(missionId);
                Core.UI.missionsList.Hide();
                Core.UI.missionActive.Show();
            });
        }

        #endregion

        #region Logic

        #endregion

        #region Public
        public void UpdateUI()
        {

            // During the tutorial only mission 1 is shown; after it, every mission except 1 is
            // shown.
            gameObject.SetActive((Core.Player.Missions.IsTutorial() && missionId == 1) ||
                (!Core.Player.Missions.IsTutorial() && missionId != 1));

            MissionData missionData = Core.GameData.Missions.GetMission(missionId);

            nameField.text = Core.Localizator.Get(missionData.missionName);
            iconImage.sprite = missionData.MissionSprite;
            System.TimeSpan t = new System.TimeSpan(0, 0, missionData.durationSeconds);
            // Hours come from TotalHours, so durations longer than a day keep counting hours
            // instead of wrapping. Example: 90061 seconds gives 25 hours, 1 minute and 1 second.
            int hours = (int)t.TotalHours;
            int minutes = (int)t.TotalMinutes % 60;
            int seconds = (int)t.TotalSeconds % 60;
            timeField.text = string.Format("{0}h {1}m {2}s", StringsCache.GetNumberWithZero(hours), 
                StringsCache.GetNumberWithZero(minutes), StringsCache.GetNumberWithZero(seconds));

            // Every reward slot is hidden first, so only the types present in this mission appear.
            // Slot 0 is soft money, slot 1 hard money and slot 2 the max-creature reward.
            foreach (GameObject obj in rewardObjects)
            {
                obj.SetActive(false);
            }

            foreach (Reward reward in missionData.rewards)
            {
                if(reward.type == RewardType.MaxCreature)
                {
                    rewardObjects[2].SetActive(true);
                }
                else if (reward.type == RewardType.MoneySoftBySoftSpeed) 
                {
                    rewardObjects[0].SetActive(true);
                    // The soft reward is the reward value times the current income speed, so the
                    // amount shown changes as income changes.
                    softRewardField.text = NUtils.FormatMoney(reward.value * GameManager.gameController.MoneySoftSpeed);
                }
                else if (reward.type == RewardType.MoneyHard)
                {
                    rewardObjects[1].SetActive(true);
                    hardRewardField.text = NUtils.FormatMoney(reward.value);
                }
            }
        }
        #endregion
    }
}
