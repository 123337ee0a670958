/*
 * Jobs 9 to 14: the chest offer and its roulette, the collection, the missions list, the coins
 * booster and the evolve offer, with the rules they rest on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Clicker.Tests
{
    public class OfferTests : Scene
    {
        ChestButton Chest { get { return Core.UI.game.chestBtn; } }

        static int ChestPauseMinutes()
        {
            var next = new DateTime(long.Parse(PlayerPrefs.GetString("cr2tbct34bc72tbx32dx56v3r")));
            return (int)Math.Round((next - DateTime.Now).TotalMinutes);
        }

        [Fact]
        public void ChestFliesInWhenReadyAndOpensFreeOncePerDay()
        {
            Core.UI.gdpr.Hide();
            Collect(2, 3, 4, 5);
            for (int i = 0; i < 11; i++)
                Core.Player.RaiseChanged();
            Assert.False(Chest.gameObject.activeSelf);
            Thread.Sleep(5100);
            Core.Player.RaiseChanged();
            Frame();
            Assert.True(Chest.gameObject.activeSelf);
            Click("chestBtn");
            Assert.True(Core.UI.chestOpen.Active);
            Assert.False(Chest.gameObject.activeSelf);
            Assert.Equal(60, ChestPauseMinutes());
            Assert.Equal("5 - 5", Find<ChestItemUI>("MoneyHard").GetComponentsInChildren<Text>().Single().text);
            Assert.Equal("5 - 5 min", Find<ChestItemUI>("BoosterIncomeX4").GetComponentsInChildren<Text>().Single().text);
            Assert.Null(Button("openAdsBtn"));
            Printed();
            Click("openBtn");
            Assert.True(Core.UI.chestReward.Active);
            Assert.Contains("AppMetrica open_chest reason=free_chest", Printed());
            Core.UI.chestReward.Hide();
            Core.UI.chestOpen.Show();
            Assert.Null(Button("openBtn"));
            Click("openAdsBtn");
            Assert.True(Core.UI.chestReward.Active);
            Assert.Contains("AppMetrica open_chest reason=video_ads", Printed());
            Core.UI.chestOpen.Show();
            Click("closeBtn");
            Assert.False(Core.UI.chestOpen.Active);
            Assert.Equal(30, ChestPauseMinutes());
        }

        [Fact]
        public void ChestPausesFiveMinutesPerSkipAndAnHourFromTheThird()
        {
            for (int skip = 1; skip <= 3; skip++)
            {
                Chest.Go();
                GameManager.gameView.SelectEpoch(1);
                Assert.False(Chest.gameObject.activeSelf);
                Assert.Equal(skip < 3 ? 5 : 60, ChestPauseMinutes());
            }
            Chest.Go();
            Wait(33);
            Assert.False(Chest.gameObject.activeSelf);
            Assert.Equal(60, ChestPauseMinutes());
        }

        [Fact]
        public void RouletteStopsOnceOnTheFixedRewardAndOkTakesIt()
        {
            Core.UI.gdpr.Hide();
            Core.UI.chestReward.Show();
            Frame();
            Click("spinButton");
            Assert.False(Chest.gameObject.activeSelf);
            for (int i = 0; i < 400 && Button("okBtn") == null; i++)
                Frame();
            Assert.Null(Button("spinButton"));
            var roulette = Find<Roulette>();
            var target = (RouletteItem)Get(roulette, "targetRewardItem");
            Assert.Equal("10 min", target.GetComponentsInChildren<Text>().Single().text);
            var x = target.t.anchoredPosition.x;
            Wait(2);
            Assert.Equal(x, target.t.anchoredPosition.x);
            Assert.Single(Printed().Split('\n'), l => l.StartsWith("taken reward"));
            Click("okBtn");
            Assert.False(Core.UI.chestReward.Active);
            Assert.Equal(600, Core.Player.Timers.GetTimerById(Core.Player.Timers.discountBoosterTimerId).SecondsLeft);
            Assert.True(PlayerPrefs.HasKey("43v89netyc8nert3cn834crt"));
        }

        [Fact]
        public void CollectionWalksTheBranchingEraTree()
        {
            Planet.epochs.Add(3);
            Collect(2, 8);
            Core.UI.collection.Show();
            Assert.Equal("3/10", Text("progressField"));
            var rows = (List<CollectionListItem>)Get(Core.UI.collection, "items");
            Assert.Equal(10, rows.Count);
            CollectionSingleItem Cell(int row, int n) { return ((CollectionSingleItem[])Get(rows[row], "innerItems"))[n]; }
            Assert.Equal("Rock", Cell(1, 0).creatureNameField.text);
            Assert.True(Cell(1, 0).creatureNameField.gameObject.activeSelf);
            Assert.Null(Cell(1, 0).iconImage.overrideSprite);
            Assert.Equal(Core.GameSettings.Icons.QuestionMark, Cell(2, 0).iconImage.overrideSprite);
            Assert.False(Cell(2, 0).creatureNameField.gameObject.activeSelf);
            Assert.True(((GameObject)Get(rows[5], "circle2")).activeSelf);
            Assert.Equal(new[] { "Sea Age", "Sky Age" }, new[] { Cell(6, 0).epochNameField.text, Cell(6, 1).epochNameField.text });
            Assert.Equal(new[] { "Wave", "Breeze" }, new[] { Cell(7, 0).creatureNameField.text, Cell(7, 1).creatureNameField.text });
            Assert.Equal(Core.GameSettings.Icons.QuestionMark, Cell(7, 0).iconImage.overrideSprite);
            Assert.Null(Cell(7, 1).iconImage.overrideSprite);
            Assert.False(Cell(7, 2).btn.gameObject.activeSelf);
            var epochs = Core.GameData.Epochs.epochs;
            epochs.Add(new EpochData { id = 4, epochName = "epoch_sea", creatures = new List<int> { 6, 7 }, nextEpochs = new List<int>() });
            epochs.Add(new EpochData { id = 5, epochName = "epoch_sky", creatures = new List<int> { 9, 10 }, nextEpochs = new List<int>() });
            epochs[1].nextEpochs.Add(4);
            epochs[2].nextEpochs.Add(5);
            Core.UI.collection.Init();
            Core.UI.collection.Hide();
            Core.UI.collection.Show();
            rows = (List<CollectionListItem>)Get(Core.UI.collection, "items");
            Assert.Equal(14, rows.Count);
            Assert.Equal(new[] { "Ocean", "Storm" }, new[] { Cell(12, 0).creatureNameField.text, Cell(12, 1).creatureNameField.text });
            Click("settingsBtn");
            Assert.True(Core.UI.settings.Active);
        }

        [Fact]
        public void MissionsListShowsTheTutorialMissionAndStartsIt()
        {
            Core.UI.missionsList.Show();
            Assert.True(Find<MissionListItem>("mission1").gameObject.activeSelf);
            Assert.False(Find<MissionListItem>("mission2").gameObject.activeSelf);
            Assert.Equal("First walk", Text("nameField"));
            Assert.Equal("00h 01m 00s", Text("timeField"));
            Assert.Equal("300", Text("softRewardField"));
            Assert.Null(Button("startBtn", 2));
            Click("startBtn");
            Assert.Equal(1, Core.Player.Missions.activeMissionId);
            Assert.False(Core.UI.missionsList.Active);
            Assert.True(Core.UI.missionActive.Active);
        }

        [Fact]
        public void MissionsListAfterTheTutorialShowsTheOthersWithTheirRewards()
        {
            Core.Player.Missions.finished.Add(1);
            Core.UI.missionsList.Show();
            Assert.False(Find<MissionListItem>("mission1").gameObject.activeSelf);
            var mission3 = Find<MissionListItem>("mission3");
            Assert.True(mission3.gameObject.activeSelf);
            var rewards = (GameObject[])Get(mission3, "rewardObjects");
            Assert.Equal(new[] { false, true, true }, rewards.Take(3).Select(r => r.activeSelf));
            Assert.Equal("10", ((Text)Get(mission3, "hardRewardField")).text);
            Click("startBtn", 2);
            Assert.Equal(3, Core.Player.Missions.activeMissionId);
        }

        [Fact]
        public void CoinsBoosterGivesX2ThenX4ForAnAdOncePerDay()
        {
            Core.UI.gdpr.Hide();
            Click("coinsBoosterButton");
            Assert.Equal("Twice the gold", Text("descField"));
            Click("buttonTake");
            Assert.True(Core.Boosters.IsActive(BoosterType.Income));
            Assert.Equal(Core.Time.DayUniqId, Core.Player.Timers.lastTakenX2Booster);
            Assert.False(Core.UI.coinsBooster.Active);
            Click("coinsBoosterButton");
            Assert.True(Find<Transform>("objectX4").gameObject.activeSelf);
            Assert.Equal("for 15 minutes", Text("timeTextField"));
            Click("buttonTake");
            Assert.True(Core.Boosters.IsActive(BoosterType.IncomeX4));
            Assert.Null(Button("coinsBoosterButton"));
            Core.UI.coinsBooster.Show();
            Assert.False(Core.UI.coinsBooster.Active);
        }

        CreatureView ViewOf(int creatureId)
        {
            return new CreatureView(new CreatureController(Planet.cells[1], Array.IndexOf(Planet.cells[1], creatureId)));
        }

        [Fact]
        public void EvolveOfferEvolvesTheCreatureAfterTheAd()
        {
            Collect(2, 3, 4, 5);
            var view = ViewOf(2);
            for (int i = 0; i < 5; i++)
                Core.UI.adsEvolve.Show(2, view);
            Assert.False(Core.UI.adsEvolve.Active);
            Core.UI.adsEvolve.Show(2, view);
            Assert.True(Core.UI.adsEvolve.Active);
            Click("evolveBtn");
            Assert.Equal(3, view.creatureController.creatureId);
        }

        [Fact]
        public void EvolveOfferFiltersNewestCreaturesCooldownAndMovedCells()
        {
            Collect(2, 3, 4, 5);
            for (int i = 0; i < 5; i++)
                Core.UI.adsEvolve.Show(1, ViewOf(1));
            Core.UI.adsEvolve.Show(4, ViewOf(4));
            Assert.False(Core.UI.adsEvolve.Active);
            var view = ViewOf(2);
            Core.UI.adsEvolve.Show(2, view);
            Assert.True(Core.UI.adsEvolve.Active);
            Core.UI.adsEvolve.Hide();
            Core.UI.adsEvolve.Show(3, ViewOf(3));
            Assert.False(Core.UI.adsEvolve.Active);
            view.creatureController.creatureId = 1;
            Core.UI.adsEvolve.Show();
            Click("evolveBtn");
            Assert.Equal(1, view.creatureController.creatureId);
        }
    }
}
