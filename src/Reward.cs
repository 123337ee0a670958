/*
 * A reward of money, booster time or a creature. valueInt holds seconds for boosters; value holds
 * amounts, and for MoneySoftBySoftSpeed the seconds of income to give.
 */
using System.Linq;
using Swensen;

namespace Clicker
{
    public class Reward
    {
        public RewardType type;
        public BigInt value;
        public int valueInt;

        public void Take(string itemId, bool fromStore)
        {
            // A type with no case here gives nothing.
            switch (type)
            {
                case RewardType.MoneySoft:
                    Core.Player.AddMoney(MoneyType.Soft, value);
                    break;
                case RewardType.MoneyHard:
                    // Hard money goes through AddMoney, which casts the value to int.
                    Core.Player.AddMoney(MoneyType.Hard, value);
                    break;
                case RewardType.MoneySoftBySoftSpeed:
                    // The income of value seconds: value 60 at a speed of 5 per second gives 300.
                    Core.Player.AddMoney(MoneyType.Soft, value * GameManager.gameController.MoneySoftSpeed);
                    break;
                case RewardType.BoosterCreaturesDiscount:
                    // Booster rewards use valueInt, the seconds, and ignore value.
                    Core.Boosters.AddBoosterTime(BoosterType.CreaturesDiscount, valueInt);
                    break;
                case RewardType.BoosterIncomeX4:
                    Core.Boosters.AddBoosterTime(BoosterType.IncomeX4, valueInt);
                    break;
                case RewardType.RandomCreatureFromCurrentEpoch:
                    var creatures = Core.GameData.Epochs.GetById(GameManager.gameView.selectedEpochId).creatures;
                    // Random.Range with int bounds leaves out the upper bound, so each index from
                    // 0 to Count - 1 can come.
                    GameManager.gameController.AddCreatureRandomPosition(creatures[UnityEngine.Random.Range(0, creatures.Count)]);
                    break;
                case RewardType.MaxCreature:
                    var collection = Core.Player.PlanetsSave.CurrentPlanet.collection;
                    // The highest creatureRank collected on the current planet; OrderBy keeps the
                    // collection order on ties, so the last one found of the top rank is given.
                    GameManager.gameController.AddCreatureRandomPosition(collection.OrderBy(id => Core.GameData.Creatures.Get(id).creatureRank).Last());
                    break;
            }
        }
    }
}
