/*
 * One cell of the roulette strip. Init caches the RectTransform and the left bound. SetX moves the
 * cell only along x. SetItem resets the light animation, can switch the background using a flag
 * shared by all cells, and fills the icon and number for the reward type. PlayChooseAnimation
 * plays the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class RouletteItem : MonoBehaviour
    {
        [SerializeField] private Image iconImage;
        [SerializeField] private Text numberField;

        [SerializeField] private GameObject background;
        [SerializeField] private Animation lightAnimation;

        public RectTransform t { get; private set; }

        public bool isOnScreen
        {
            get
            {
                // Only the left bound is checked, because the strip moves left.
                return t.anchoredPosition.x >= minx;
            }
        }

        private float minx;
        private float maxx;

        private Transform parent;

        public void Init(float minx, float maxx)
        {
            t = transform as RectTransform;
            parent = t.parent;
            this.minx = minx;
            this.maxx = maxx;
        }

        public void SetX(float x)
        {
            var pos = t.anchoredPosition;
            pos.x = x;
            t.anchoredPosition = pos;
        }
        
        public void SetItem(ChestItem item, bool changeBg)
        {
            lightAnimation.Play("rouletteLightHide", PlayMode.StopAll);
            if (changeBg)
            {
                // bgActive is static, so SetItem calls on any cell switch the background in turn
                // across the whole strip, starting from the flag's current value, which is false
                // at first.
                background.SetActive(bgActive);
                bgActive = !bgActive;
            }
            iconImage.sprite = Core.GameSettings.Icons.GetChestRewardIcon(item.type);
            switch (item.type)
            {
                case RewardType.MoneySoftBySoftSpeed:
                    numberField.text = string.Format("{0}", NUtils.FormatMoney(item.value * GameManager.gameController.MoneySoftSpeed));
                    break;
                case RewardType.MoneyHard:
                    numberField.text = string.Format("{0}",item.value);
                    break;
                case RewardType.BoosterCreaturesDiscount:
                    // Seconds are turned into whole minutes, with the remainder cut off.
                    numberField.text = string.Format("{0} {1}", item.valueInt/60, Core.Localizator.Get("minutes"));
                    break;
                case RewardType.BoosterIncomeX4:
                    numberField.text = string.Format("{0} {1}", item.valueInt/60, Core.Localizator.Get("minutes"));
                    break;
                // For types not listed, the number field keeps its previous text.
                case RewardType.RandomCreatureFromCurrentEpoch:
                    numberField.text = Core.Localizator.Get("random_monster");
                    break;
            }
        }

        public void PlayChooseAnimation()
        {
            lightAnimation.Play("rouletteLight", PlayMode.StopAll);
        }

        private static bool bgActive;
    }
}
