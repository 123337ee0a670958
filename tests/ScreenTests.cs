/*
 * Jobs 1 to 4: the start, screen states and the back key, panels, the HUD.
 */
using UnityEngine;
using Xunit;

namespace Clicker.Tests
{
    public class ScreenTests : Scene
    {
        [Fact]
        public void StartReachesTheHudWithThePrivacyNoticeOnAFirstRunOnly()
        {
            Assert.Equal(UIState.Game, Core.UI.state);
            Assert.True(Core.UI.game.Active);
            Assert.False(Core.UI.loader.Active);
            Assert.True(Core.UI.gdpr.Active);
            Click("okBtn");
            Wait(0.6f);
            Assert.False(Core.UI.gdpr.Active);
            Assert.Equal(1, PlayerPrefs.GetInt("gdpr"));
            Core.UI.gdpr.Trigger();
            Assert.False(Core.UI.gdpr.Active);
        }

        [Fact]
        public void EscapeClosesTheTopPanelThenLeavesTheMapThenAsksToQuit()
        {
            Core.UI.gdpr.Hide();
            Core.UI.SetState(UIState.Map);
            Assert.Equal(GameScreen.map, Core.UI.GetGameScreen());
            Assert.True(Core.UI.moneyButtons.Active);
            Core.UI.collection.Show();
            Assert.True(Core.UI.IsSomethingShowing());
            Frame(KeyCode.Escape);
            Assert.False(Core.UI.collection.Active);
            Assert.True(Core.UI.map.Active);
            Frame(KeyCode.Escape);
            Assert.Equal(UIState.Game, Core.UI.state);
            Assert.False(Core.UI.map.Active);
            Assert.False(Core.UI.IsSomethingShowing());
            Frame(KeyCode.Escape);
            Assert.True(Core.UI.quit.Active);
        }

        [Fact]
        public void GameScreenFollowsStateThenOpenPanels()
        {
            Core.UI.SetState(UIState.BankSoft);
            Assert.True(Core.UI.bank.Active && Core.UI.game.Active);
            Assert.Equal(GameScreen.boosters, Core.UI.GetGameScreen());
            Core.UI.SetState(UIState.Game);
            Assert.False(Core.UI.bank.Active);
            Assert.Equal(GameScreen.empty, Core.UI.GetGameScreen());
            Core.UI.missionsList.Show();
            Assert.Equal(GameScreen.missions, Core.UI.GetGameScreen());
            Core.UI.creatures.Show();
            Assert.Equal(GameScreen.monsters, Core.UI.GetGameScreen());
        }

        [Fact]
        public void PanelsShowOnceWithSoundAndCloseByTheirButton()
        {
            int shown = 0;
            Core.UI.upgrades.onShow += () => shown++;
            Printed();
            Core.UI.upgrades.Show();
            Core.UI.upgrades.Show();
            Assert.Equal(1, shown);
            Assert.Contains("Sound sounds/PopupShow", Printed());
            Assert.True(Find<Animation>("UIUpgrades").isPlaying);
            Click("CloseButton");
            Assert.False(Core.UI.upgrades.Active);
            Assert.Contains("Sound sounds/Click", Printed());
            var inactive = new GameObject("UIRateUs", typeof(RectTransform), typeof(CanvasGroup), typeof(Animation));
            inactive.SetActive(false);
            var rateUs = inactive.AddComponent<UIRateUs>();
            rateUs.Show();
            Assert.True(rateUs.Active && inactive.activeSelf);
        }

        [Fact]
        public void HudOpensMenusAndMarksNewCreatures()
        {
            Core.UI.gdpr.Hide();
            Assert.Null(Button("creaturesBtn"));
            Assert.NotNull(Button("boostersBtn"));
            Assert.Null(Button("mapBtn"));
            Collect(2, 3, 4);
            Assert.NotNull(Button("mapBtn"));
            Assert.True(Shown("attentionCreatures"));
            Assert.True(Shown("attentionMap"));
            Click("creaturesBtn");
            Assert.True(Core.UI.creatures.Active);
            Assert.False(Shown("attentionCreatures"));
            Click("mapBtn");
            Assert.Equal(UIState.Map, Core.UI.state);
            Assert.False(Shown("attentionMap"));
        }

        [Fact]
        public void HudCountsDownTheBubbleAndShowsFullWhenTheFieldIsFull()
        {
            Wait(1);
            Assert.Equal("9", Text("bubbleProgressField"));
            Assert.False(Shown("fullField"));
            for (int i = 0; i < 11; i++)
                GameManager.gameController.AddCreatureRandomPosition(1);
            Frame();
            Assert.True(Shown("fullField"));
            Assert.Equal(1f, Find<UnityEngine.UI.Image>("bubbleProgressImage").fillAmount);
        }

        [Fact]
        public void MenuClickShowsThePeriodicAdOnceItsPeriodHasPassed()
        {
            Core.UI.gdpr.Hide();
            Wait(121);
            Printed();
            Click("boostersBtn");
            Assert.Contains("Unity Ads shown video", Printed());
            Core.UI.SetState(UIState.Game);
            Click("boostersBtn");
            Assert.DoesNotContain("shown", Printed());
        }
    }
}
