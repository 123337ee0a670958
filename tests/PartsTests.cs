/*
 * Jobs 15 to 22: the loader, the merge bonus bar, the countdown, the tutorial hand, tap bonus
 * labels, the two flights and fit to parent.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Clicker.Tests
{
    public class PartsTests : Scene
    {
        [Fact]
        public void LoaderCreepsHoldsAtEightyPercentAndCompletes()
        {
            var loader = Core.UI.loader;
            var progress = (RectTransform)Get(loader, "progress");
            Core.UI.SetState(UIState.Loading);
            Wait(0.5f);
            Assert.InRange(progress.anchorMax.x, 0.001f, 0.5f);
            Wait(120);
            Assert.Equal(0.8f, progress.anchorMax.x);
            loader.SetComplete();
            Frame();
            Assert.Equal(1f, progress.anchorMax.x);
        }

        [Fact]
        public void MergeBonusBarIsHiddenAtLevelZeroElseFilled()
        {
            var bar = Find<MergeBonusChest>();
            Core.Player.RaiseChanged();
            Assert.False(bar.gameObject.activeSelf);
            Core.Player.PlanetsSave.GetUpgradeProgress(UpgradeType.MergeBonus).upgradeIndex = 2;
            Planet.mergeProgress = 5;
            Core.Player.RaiseChanged();
            Assert.True(bar.gameObject.activeSelf);
            Assert.Equal(0.25f, ((RectTransform)Get(bar, "progressImage")).anchorMax.x);
        }

        [Fact]
        public void CountdownShowsHoursMinutesSecondsAndCallsTheEnd()
        {
            var timer = Find<Timer>();
            int ended = 0;
            timer.Init(Core.Time.serverTime.AddSeconds(3725), () => ended++);
            Assert.Equal("01h 02m 05s", Text("timerField"));
            timer.Init(Core.Time.serverTime.AddSeconds(65), () => ended++);
            Assert.Equal("01m 05s", Text("timerField"));
            Wait(60);
            Assert.Equal(0, ended);
            Wait(7);
            Assert.True(ended > 0);
        }

        [Fact]
        public void TutorialHandPulsesMovesAndFades()
        {
            var tutorial = Core.UI.tutorial;
            var group = (CanvasGroup)Get(tutorial, "handGroup");
            tutorial.SetHandActive(true);
            Wait(0.5f);
            Assert.True(tutorial.handObject.gameObject.activeSelf);
            Assert.Equal(1f, group.alpha);
            tutorial.HandToPointPulse(Vector3.zero);
            Assert.Equal(0f, tutorial.handObject.anchoredPosition.x);
            Assert.InRange(tutorial.handObject.anchoredPosition.y, -200f, -100f);
            tutorial.HandPointToFrom(new Vector3(-1, 0, 0), new Vector3(1, 0, 0));
            var x = tutorial.handObject.anchoredPosition.x;
            tutorial.HandPointToFrom(new Vector3(-1, 0, 0), new Vector3(1, 0, 0));
            Assert.InRange(x, -200f, -150f);
            Assert.True(tutorial.handObject.anchoredPosition.x > x);
            tutorial.SetHandActive(false);
            Wait(0.5f);
            Assert.Equal(0f, group.alpha);
        }

        [Fact]
        public void TapBonusLabelsUseAPoolOfTwentyFreedAfterTwoSeconds()
        {
            Text[] Labels() { return root.GetComponentsInChildren<Text>(true).Where(t => t.name == "textTemplate").ToArray(); }
            Assert.Equal(20, Labels().Length);
            for (int i = 0; i < 20; i++)
                ClickBonusUI.Show("+1", false, Vector3.zero);
            ClickBonusUI.Show("+2", true, Vector3.zero);
            Assert.All(Labels(), t => Assert.Equal("+1", t.text));
            Wait(2.1f);
            ClickBonusUI.Show("+3", true, Vector3.zero);
            Assert.Single(Labels(), t => t.text == "+3");
        }

        [Fact]
        public void HardMoneyBonusFliesFromTheStartToTheEnd()
        {
            var bonus = (Transform)Get(Core.UI.hardMoneyBonus, "bonusTransform");
            Core.UI.hardMoneyBonus.Show(Vector3.zero, new Vector3(2, 4, 0));
            Assert.True(bonus.gameObject.activeSelf);
            Wait(0.5f);
            Assert.InRange(bonus.position.y, 1.8f, 2.2f);
            Assert.InRange(bonus.localScale.x, 1.8f, 2.2f);
            Wait(0.6f);
            Assert.False(bonus.gameObject.activeSelf);
        }

        [Fact]
        public void LastMonsterFliesToItsEraTab()
        {
            var animation = Core.UI.lastMonsterAnimation;
            var image = (Image)Get(animation, "monsterImage");
            var icon = Core.UI.game.epochsList.GetItem(2).epochIconImage.transform;
            icon.position = new Vector3(700, 1500, 0);
            animation.Show(6, Vector3.zero);
            Assert.True(image.gameObject.activeSelf);
            Assert.Equal("creatures/creature_wave", image.sprite.name);
            Wait(1);
            Assert.False(image.gameObject.activeSelf);
            Assert.Equal(new Vector2(160, 540), ((RectTransform)Get(animation, "moveObject")).anchoredPosition);
        }

        [Fact]
        public void FitParentScalesToTheParentAndStretchesTheLongSide()
        {
            var fit = (RectTransform)Find<FitParent>().transform;
            Assert.Equal(10.8f, fit.localScale.x, 3);
            Assert.Equal(1080f, fit.sizeDelta.x * fit.localScale.x, 2);
            Assert.Equal(1920f, fit.sizeDelta.y * fit.localScale.y, 2);
        }
    }
}
