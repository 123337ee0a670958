/*
 * Shows the merge-bonus progress bar only after that upgrade has at least one level. The bar is
 * filled to the current merge progress divided by the total for the current level. Once Init
 * subscribes, it redraws on every player change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class MergeBonusChest : MonoBehaviour
    {
        #region Serialized

        [SerializeField] RectTransform progressImage;

        #endregion
        public void Init()
        {
            Core.Player.OnChanged += onPlayerChanged;
        }
        private void onPlayerChanged()
        {
            if (!Core.Player.Initialized) return;

            updateUI();
        }
        public void updateUI()
        {

            UpgradeProgressData upgradeProgress = Core.Player.PlanetsSave.GetUpgradeProgress(UpgradeType.MergeBonus);
            if(upgradeProgress.upgradeIndex == 0)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            UpgradeData upgradeData = Core.GameData.Upgrades.UpgradeByType(UpgradeType.MergeBonus);
            int total = upgradeData.TotalValue(upgradeProgress.upgradeIndex);
            int curValue = Core.Player.PlanetsSave.CurrentPlanet.GetMergeProgress();
            // Moving the right anchor to the progress fraction and zeroing offsetMax makes the bar
            // end exactly there; the float cast stops the fraction from truncating to 0. Example:
            // 30 of 120 gives anchorMax x 0.25.
            progressImage.anchorMax = new Vector2((float)curValue / total, 1);
            progressImage.offsetMax = Vector2.zero;
        }
    }
}
