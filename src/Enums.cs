/*
 * The game's enumerations, with their values as the scripts use them.
 */

namespace Clicker
{
    public enum AdsPlacement { crystal_bank, crytstal_not_enough, mission, money_box, monster, periodic, gold_booster, monster_evolve, chest_open }

    public enum AdsResult { watched, canceled }

    public enum AdsNetwork { admob, unity }

    public enum GameCategory { monster, booster, coins }

    public enum GameScreen { boosters, map, monsters, collection, missions, empty }

    public enum UIState { Loading, Game, BankHard, BankSoft, Boosters, Map }

    public enum MoneyType { Soft, Hard }

    public enum BoosterType { Income, IncomeX4, BubbleTime, CreaturesDiscount }

    public enum RewardType { MoneySoft, MoneyHard, MoneySoftBySoftSpeed, BoosterCreaturesDiscount, BoosterIncomeX4, RandomCreatureFromCurrentEpoch, MaxCreature }

    public enum UpgradeType { MergeBonus }
}
