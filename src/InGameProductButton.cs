/*
 * Ties a button to an in-game product, looked up by its serialized id. Start shows the price and
 * the reward value and sets up the click. If spending the price succeeds, every reward of the
 * product is taken; otherwise the not-enough-hard-money window opens. OnEnable refreshes the value
 * label, because soft-money-speed rewards depend on the current income.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class InGameProductButton : MonoBehaviour
    {
        [SerializeField] private string productId;
        [SerializeField] private Text valueField;
        [SerializeField] private Text priceField;

        private InGameProduct product;

        void Start()
        {
            product = Core.GameData.GetInGameProductById(productId);
            updateValues();
            priceField.text = NUtils.FormatMoney(product.price.priceValue);
            GetComponent<Button>().onClick.AddListener(() => {
                if (Core.Player.SpendMoney(product.price, GameCategory.coins, GameScreen.boosters, productId))
                    foreach (var reward in product.rewards)
                        reward.Take(productId, false);
                else
                    Core.UI.notEnoughHardMoney.Show();
            });
        }

        void OnEnable()
        {
            updateValues();
        }

        private void updateValues()
        {
            // OnEnable can run before Start has assigned the product. Until then, refreshing does
            // nothing.
            if (product == null)
                return;
            // Only the first reward is shown. For types not listed, the label stays as it was.
            var r = product.rewards[0];
            switch (r.type)
            {
                case RewardType.MoneySoft:
                case RewardType.MoneyHard:
                    if (valueField != null)
                        valueField.text = NUtils.FormatMoney(r.value);
                    break;
                case RewardType.MoneySoftBySoftSpeed:
                    if (valueField != null)
                        valueField.text = NUtils.FormatMoney(r.value * GameManager.gameController.MoneySoftSpeed);
                    break;
            }
        }
    }
}
