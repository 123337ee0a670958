/*
 * Jobs 5 to 8: era tabs, the creature shop, the bank and in-game products, with the rules they
 * rest on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Clicker.Tests
{
    /// <summary>
    /// Tests for the era tabs, the creature shop, the bank, the in-game products, the rewards and
    /// the price and spending rules, all driven through the Scene helpers. Each test changes state
    /// through Core, Planet and GameManager, or clicks buttons by name, and then checks the
    /// player's money, the field arrays in Planet.cells, the visible panels and the AppMetrica
    /// lines returned by Printed(). The assertions assume a fresh scene with 10 hard and 100 soft
    /// money, as the last test shows. Several tests call Printed() once before acting, so that the
    /// next call holds only the output of the step under test.
    /// </summary>
    public class ShopTests : Scene
    {
        EpochsList Tabs { get { return Core.UI.game.epochsList; } }

        /// <summary>
        /// Adds the era, then replaces GameManager.gameController so that later calls such as
        /// AddCreatureRandomPosition go to a controller created after the era exists. RaiseChanged
        /// then lets the UI redraw the tabs.
        /// </summary>
        void UnlockEra(int epochId)
        {
            Planet.epochs.Add(epochId);
            GameManager.gameController = new GameController();
            Core.Player.RaiseChanged();
        }

        [Fact]
        public void EraTabsShowUnlockedErasAndOpenTheNewEraPanelOnce()
        {
            // With only the starting era, the tab bar is hidden. Unlocking era 2 shows the bar and
            // tab 2, but not tab 3. Tab 1, the open era, is not clickable.
            Assert.False(Tabs.gameObject.activeSelf);
            UnlockEra(2);
            Assert.True(Tabs.gameObject.activeSelf);
            Assert.True(Tabs.GetItem(2).gameObject.activeSelf);
            Assert.False(Tabs.GetItem(3).gameObject.activeSelf);
            Assert.False(Tabs.GetItem(1).btn.interactable);
            // The panel for a new era appears only on the first OpenEpoch after SetNewEpochId.
            // Going back to era 1 and then to era 2 leaves it closed.
            Tabs.SetNewEpochId(2);
            Tabs.OpenEpoch(2);
            Assert.Equal(2, GameManager.gameView.selectedEpochId);
            Assert.True(Tabs.GetItem(2).arrowImage.gameObject.activeSelf);
            Assert.False(Tabs.GetItem(1).arrowImage.gameObject.activeSelf);
            Assert.False(Tabs.GetItem(2).btn.interactable);
            Assert.True(Core.UI.newEpoch.Active);
            Core.UI.newEpoch.Hide();
            Tabs.OpenEpoch(1);
            Tabs.OpenEpoch(2);
            Assert.False(Core.UI.newEpoch.Active);
        }

        [Fact]
        public void EraTabAlertsWhenItsFieldIsFull()
        {
            UnlockEra(2);
            // Twelve creatures of id 6 through the controller made by UnlockEra fill era 2's
            // field. Only tab 2 then shows the alert.
            for (int i = 0; i < 12; i++)
                GameManager.gameController.AddCreatureRandomPosition(6);
            Assert.True(Tabs.GetItem(2).alertImage.gameObject.activeSelf);
            Assert.False(Tabs.GetItem(1).alertImage.gameObject.activeSelf);
        }

        [Fact]
        public void CreatureShopBuysWithSoftMoney()
        {
            Collect(2, 3);
            Core.UI.creatures.Show();
            Printed();
            Click("softBtn");
            // The starting 100 soft minus the price of 50 leaves 50. The next price shown is 55,
            // so each purchase raises the price.
            Assert.Equal(50, (int)Core.Player.soft);
            Assert.Equal(2, Planet.cells[1].Count(c => c == 1));
            Assert.Equal(1, Planet.GetCreaturePurchasesSoft(1));
            Assert.Equal("Bought: 1", Text("purchasesNumberField"));
            Assert.Equal("55", Text("softPriceField"));
            var printed = Printed();
            // Soft spending is logged as a negative value, while the hard spending in the last
            // test logs a positive one.
            Assert.Contains("AppMetrica soft_currency category=monster, screen=monsters, item_id=creature_pebble, value=-50", printed);
            Assert.Contains("AppMetrica monster_purchase currency_name=Soft, value=50", printed);
        }

        [Fact]
        public void CreatureShopRowsListAllButTheTwoNewestWithTheAdOnTheLast()
        {
            // Creatures 4 and 5, the two newest collected, have no row. The only ad button is on
            // the last row (creature 3), and that row's button image is gray while the first is
            // white.
            Collect(2, 3, 4, 5);
            Core.UI.creatures.Show();
            var rows = Core.UI.creatures.GetComponentsInChildren<CreaturesBankItem>().Select(r => r.creatureData.id).ToArray();
            Assert.Equal(new[] { 1, 2, 3 }, rows);
            Assert.NotNull(Button("adsBtn"));
            Assert.Single(Core.UI.creatures.GetComponentsInChildren<UnityEngine.UI.Button>(), b => b.name == "adsBtn");
            Assert.Equal(Color.white, Find<UnityEngine.UI.Image>("buttonImage").color);
            Assert.Equal(Color.gray, Core.UI.creatures.GetComponentsInChildren<UnityEngine.UI.Image>().Last(i => i.name == "buttonImage").color);
        }

        [Fact]
        public void CreatureShopShortOrFullBranches()
        {
            Collect(2, 3);
            Core.UI.creatures.Show();
            Click("softBtn");
            // After the first buy, 50 soft is left against a price of 55. The second click opens
            // the soft bank and spends nothing.
            Click("softBtn");
            Assert.Equal(UIState.BankSoft, Core.UI.state);
            Assert.Equal(50, (int)Core.Player.soft);
            Click("hardBtn");
            // Two hard buys use up all 10 hard money. The third click has nothing to pay with and
            // opens the not-enough panel.
            Click("hardBtn");
            Assert.Equal(0, Core.Player.hard);
            Assert.Equal(2, Planet.GetCreaturePurchasesHard(1));
            Click("hardBtn");
            Assert.True(Core.UI.notEnoughHardMoney.Active);
            Core.Player.AddMoney(MoneyType.Soft, 1000);
            // This fills field 1 until AddCreatureRandomPosition reports no free cell. The soft
            // buy then opens the no-space panel, names the era, and keeps the money.
            while (GameManager.gameController.AddCreatureRandomPosition(1)) { }
            var soft = Core.Player.soft;
            Click("softBtn");
            Assert.True(Core.UI.noSpace.Active);
            Assert.Equal("Stone Age", Text("epochNameField"));
            Assert.Equal(soft, Core.Player.soft);
        }

        [Fact]
        public void CreatureShopAdBuyHasASessionLimit()
        {
            Collect(2, 3);
            Core.UI.creatures.Show();
            // The copy is taken before the field is filled. CopyTo writes it back into the same
            // array, so Planet.cells[1] is the array the game is already using.
            var field = (int[])Planet.cells[1].Clone();
            while (GameManager.gameController.AddCreatureRandomPosition(1)) { }
            Click("adsBtn");
            Assert.True(Core.UI.noSpace.Active);
            field.CopyTo(Planet.cells[1], 0);
            // Collect leaves one creature of id 1 on the field (see the shop test), so three ad
            // buys give 4. After them the ad button is gone, even after the shop is closed and
            // reopened.
            for (int i = 0; i < 3; i++)
            {
                Click("adsBtn");
                Frame();
            }
            Assert.Equal(4, Planet.cells[1].Count(c => c == 1));
            Assert.Null(Button("adsBtn"));
            Core.UI.creatures.Hide();
            Core.UI.creatures.Show();
            Assert.Null(Button("adsBtn"));
        }

        [Fact]
        public void BankBoosterStartsTheHudCountdownOrOpensNotEnough()
        {
            // The consent panel is hidden first, and the click only then goes to the boosters
            // button.
            Core.UI.gdpr.Hide();
            Click("boostersBtn");
            Assert.Equal(1f, Find<UnityEngine.UI.ScrollRect>("scrollrect").verticalNormalizedPosition);
            Assert.True(Shown("noAdsObject"));
            Printed();
            // The bubble booster costs all 10 hard money. After 2 seconds its HUD timer reads 59m
            // 58s, and the bubble period is 5.
            Click("bubbleBoosterBtn.btn");
            Assert.Equal(0, Core.Player.hard);
            Assert.True(Core.Boosters.IsActive(BoosterType.BubbleTime));
            Assert.Contains("AppMetrica booster_purchase booster_id=BubbleTime", Printed());
            Wait(2);
            Assert.Equal("59m 58s", Text("bubbleBonusTimerField"));
            Assert.Equal(5f, GameManager.bubbleSpawnPeriod);
            // With 0 hard money left, the income booster only opens the not-enough panel.
            Click("incomeBoosterBtn.btn");
            Assert.True(Core.UI.notEnoughHardMoney.Active);
            Assert.False(Core.Boosters.IsActive(BoosterType.Income));
            Core.UI.notEnoughHardMoney.Hide();
            Click("btnClose");
            Assert.Equal(UIState.Game, Core.UI.state);
        }

        [Fact]
        public void BankGivesHardMoneyForAnAd()
        {
            Core.UI.SetState(UIState.BankHard);
            // The hard bank opens scrolled to 0.59. The ad adds the 3 shown on its field (10 to
            // 13), and the button stays clickable.
            Assert.Equal(0.59f, Find<UnityEngine.UI.ScrollRect>("scrollrect").verticalNormalizedPosition);
            Assert.Equal("3", Text("hardAdsNumberField"));
            Click("hardAdsBtn");
            Frame();
            Assert.Equal(13, Core.Player.hard);
            Assert.True(Button("hardAdsBtn").interactable);
            Click("vipBtn");
            Assert.True(Core.UI.vip.Active);
        }

        [Fact]
        public void InGameProductTakesEveryRewardOrOpensNotEnough()
        {
            Core.UI.SetState(UIState.Boosters);
            Frame();
            // soft_pack costs 10 hard, which is all the player has. It gives 3600 soft on top of
            // 100 and turns on IncomeX4, so MoneySoftSpeed is 4. creature_pack is then
            // unaffordable.
            Assert.Contains(Find<InGameProductButton>("soft_pack").GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.name == "priceField" && t.text == "10");
            Click("soft_pack");
            Assert.Equal(0, Core.Player.hard);
            Assert.Equal(100 + 3600, (int)Core.Player.soft);
            Assert.True(Core.Boosters.IsActive(BoosterType.IncomeX4));
            Assert.Equal(4, (int)GameManager.gameController.MoneySoftSpeed);
            Click("creature_pack");
            Assert.True(Core.UI.notEnoughHardMoney.Active);
        }

        [Fact]
        public void RewardsOfEveryTypeAreTaken()
        {
            Collect(3);
            // Money rewards add 4 to 10 hard and 7 to 100 soft. MaxCreature leaves two creatures
            // of id 3 on field 1, and the random creature brings the field to 4 occupied cells.
            new Reward { type = RewardType.MoneyHard, value = 4 }.Take("test", false);
            new Reward { type = RewardType.MoneySoft, value = 7 }.Take("test", false);
            new Reward { type = RewardType.MaxCreature }.Take("test", false);
            Assert.Equal(2, Planet.cells[1].Count(c => c == 3));
            new Reward { type = RewardType.RandomCreatureFromCurrentEpoch }.Take("test", false);
            new Reward { type = RewardType.BoosterCreaturesDiscount, valueInt = 60 }.Take("test", false);
            Assert.Equal(14, Core.Player.hard);
            Assert.Equal(107, (int)Core.Player.soft);
            Assert.Equal(4, Planet.cells[1].Count(c => c != 0));
            // With the discount booster at valueInt 60, creature 1's soft price is 25.
            Assert.Equal(25, (int)Planet.GetCreatureSoftPriceWithMultiplier(1).priceValue);
        }

        [Fact]
        public void PricesGrowPerPurchaseAndBoostersStack()
        {
            // After two soft purchases of creature 2, its soft price is 242 and its hard price is
            // 10.
            Planet.AddCreaturePurchase(2, true);
            Planet.AddCreaturePurchase(2, true);
            Assert.Equal(242, (int)Planet.GetCreatureSoftPriceWithMultiplier(2).priceValue);
            Assert.Equal(10, (int)Planet.GetCreatureHardPriceWithMultiplier(2).priceValue);
            // Two 10-second additions stack to 20 seconds and double MoneySoftSpeed. Once the
            // booster has run out, a new addition starts again from 10, not from the old total.
            Core.Boosters.AddBoosterTime(BoosterType.Income, 10);
            Core.Boosters.AddBoosterTime(BoosterType.Income, 10);
            Assert.Equal(20, Core.Player.Timers.GetTimerById(Core.Player.Timers.incomeBoosterTimerId).SecondsLeft);
            Assert.Equal(2, (int)GameManager.gameController.MoneySoftSpeed);
            Wait(21);
            Assert.False(Core.Boosters.IsActive(BoosterType.Income));
            Core.Boosters.AddBoosterTime(BoosterType.Income, 10);
            Assert.Equal(10, Core.Player.Timers.GetTimerById(Core.Player.Timers.incomeBoosterTimerId).SecondsLeft);
        }

        [Fact]
        public void SpendMoneyRefusesShortMoneyAndChangesNothing()
        {
            int changes = 0;
            Core.Player.OnChanged += () => changes++;
            Printed();
            // Asking one unit more than the 10 hard or 100 soft held fails. It leaves both
            // balances as they were, raises no OnChanged and prints nothing. Spending exactly the
            // 10 hard held succeeds.
            Assert.False(Core.Player.SpendMoney(new Price { priceValue = 11, priceType = MoneyType.Hard }, GameCategory.booster, GameScreen.boosters, "x"));
            Assert.False(Core.Player.SpendMoney(new Price { priceValue = 101, priceType = MoneyType.Soft }, GameCategory.booster, GameScreen.boosters, "x"));
            Assert.Equal(10, Core.Player.hard);
            Assert.Equal(100, (int)Core.Player.soft);
            Assert.Equal(0, changes);
            Assert.Equal("", Printed());
            Assert.True(Core.Player.SpendMoney(new Price { priceValue = 10, priceType = MoneyType.Hard }, GameCategory.booster, GameScreen.boosters, "x"));
            Assert.Contains("AppMetrica hard_currency category=booster, screen=boosters, item_id=x, value=10", Printed());
        }
    }
}
