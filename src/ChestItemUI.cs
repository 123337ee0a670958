/*
 * Fills a label, each time it is enabled, with the smallest and largest value among chest rewards
 * of one set type, as "min - max". Soft money values are scaled by the current soft money speed
 * and shown as money. Hard money is shown as plain numbers. Both booster types keep seconds in
 * valueInt and are shown in whole minutes with a localized unit. The label stays as it was if game
 * data, chest data or the game controller is missing, or if the type matches no case.
 */
using Swensen;
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class ChestItemUI : MonoBehaviour
    {
        [SerializeField] private RewardType type;
        [SerializeField] private Text numberField;

        private void OnEnable()
        {
            if (Core.GameData == null || Core.GameData.Chest == null || GameManager.gameController == null)
                return;
            var items = Core.GameData.Chest.GetItemsByType(type);
            switch (type)
            {
                case RewardType.MoneySoftBySoftSpeed:
                {
                    var min = BigInt.Parse("0");
                    var max = BigInt.Parse("0");
                    foreach (var item in items)
                    {
                        var valueConst = item.value * GameManager.gameController.MoneySoftSpeed;
                        // min starts at zero, and zero also means "not set yet", so the first item
                        // sets it. A scaled value of zero never stays the minimum: for values 0,
                        // 5, 3 the result is min 3.
                        if (valueConst < min || min == 0)
                            min = valueConst;
                        if (valueConst > max)
                            max = valueConst;
                    }
                    numberField.text = string.Format("{0} - {1}", NUtils.FormatMoney(min), NUtils.FormatMoney(max));
                    
                    break;
                }
                case RewardType.MoneyHard:
                {
                    int min = int.MaxValue;
                    // If there are no items of this type, the label shows int.MaxValue as min and
                    // 0 as max.
                    int max = 0;
                    foreach (var item in items)
                    {
                        if (item.value < min)
                            min = (int)item.value;
                        if (item.value > max)
                            max = (int)item.value;
                    }
                    numberField.text = string.Format("{0} - {1}", min, max);
                    break;
                }
                case RewardType.BoosterCreaturesDiscount:
                {
                    int min = int.MaxValue;
                    int max = 0;
                    foreach (var item in items)
                    {
                        if (item.valueInt < min)
                            min = item.valueInt;
                        if (item.valueInt > max)
                            max = item.valueInt;
                    }
                    // Integer division cuts off the remainder: 150 seconds shows as 2 minutes and
                    // 59 seconds as 0.
                    min /= 60;
                    max /= 60;
                    numberField.text = string.Format("{0} - {1} {2}", min, max, Core.Localizator.Get("minutes"));
                    break;
                }
                // This case works the same way as the discount booster case above.
                case RewardType.BoosterIncomeX4:
                {
                    int min = int.MaxValue;
                    int max = 0;
                    foreach (var item in items)
                    {
                        if (item.valueInt < min)
                            min = item.valueInt;
                        if (item.valueInt > max)
                            max = item.valueInt;
                    }
                    min /= 60;
                    max /= 60;
                    numberField.text = string.Format("{0} - {1} {2}", min, max, Core.Localizator.Get("minutes"));
                    break;
                }
            }
        }
    }
}
