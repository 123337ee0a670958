/*
 * Gathers every panel under this object, keeps the current screen state, and turns the Escape key
 * into "close the top panel or ask to quit". Init must run before anything else here, because it
 * fills the panel fields and the list of back-closable panels that Update and backAction read.
 * SetState is the single place where state changes: it toggles the loader, game, money buttons,
 * bank and map panels through updateUI and then raises onStateChanged. GetGameScreen and
 * IsSomethingShowing read the state together with each panel's Active flag, so they reflect panels
 * opened outside SetState as well.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Clicker
{
    public class UICore : MonoBehaviour
    {
        public UILoader loader;
        public UIGame game;
        public UIBank bank;
        public UISettings settings;
        public UIMoneyButtons moneyButtons;
        public UIRewardPopup rewardPopup;
        public UIMoneyBox moneyBox;
        public UICreatures creatures;
        public UIUpgrades upgrades;
        public UIMap map;
        public UICollection collection;
        public UINextEpochChoose nextEpochSelection;
        public UINotEnoughMoney notEnoughHardMoney;
        public UIStarterPackPopup starterPackPopup;
        public UINewCreature newCreature;
        public UIMissionEmpty missionEmpty;
        public UIMissionActive missionActive;
        public UIMissionRewards missionRewards;
        public UIMissionsList missionsList;
        public UINewEpoch newEpoch;
        public HardMoneyBonus hardMoneyBonus;
		public TutorialPanel tutorial;
		public UINoSpace noSpace;
		public UIRateUs rateus;
		public UIVip vip;
		public UIVipDailyReward vipDailyReward;
		public LastMonsterAnimation lastMonsterAnimation;
		public UICoinsBooster coinsBooster;
		public UIGDPR gdpr;
		public UIAdsEvolve adsEvolve;
		public UIChestOpen chestOpen;
		public UIChestReward chestReward;
		public UIQuit quit;

        /// <summary>
        /// Holds every UIBase found under this object, sorted by sibling index once Init finishes.
        /// </summary>
        public List<UIBase> allUI;
        /// <summary>
        /// Holds the panels whose HideWithBackButton is set, kept in GetComponentsInChildren order,
        /// which is depth-first hierarchy order; backAction treats the last entry as the topmost.
        /// </summary>
        private List<UIBase> backUIs;

        public UIState state { get; private set; }
        public event OnUIStateChanged onStateChanged;

        /// <summary>
        /// The state is checked before any panel: BankHard, BankSoft and Boosters all map to the
        /// boosters screen, so an open creatures panel behind the bank still reports boosters.
        /// Otherwise the first active panel wins in the order creatures, collection, missions, and
        /// empty is the fallback.
        /// </summary>
        public GameScreen GetGameScreen()
        {
			switch(state) {
			case UIState.BankHard:
			case UIState.BankSoft:
			case UIState.Boosters:
				return GameScreen.boosters;
			case UIState.Map:
				return GameScreen.map;
			}

            if (creatures.Active)
                return GameScreen.monsters;
			else if (collection.Active)
				return GameScreen.collection;
            else if (missionActive.Active || missionsList.Active || missionRewards.Active)
                return GameScreen.missions;

            return GameScreen.empty;
        }

        public void Init()
        {
            // Keeps this object across scene loads, so the panel references filled below stay
            // valid after a scene change.
            DontDestroyOnLoad(gameObject);

			lastMonsterAnimation = FindObjectOfType<LastMonsterAnimation>();

            // Passing true includes inactive children, so hidden panels are still found; a panel
            // type with no instance leaves its field null.
            loader = GetComponentInChildren<UILoader>(true);
            game = GetComponentInChildren<UIGame>(true);
            bank = GetComponentInChildren<UIBank>(true);
            settings = GetComponentInChildren<UISettings>(true);
            moneyButtons = GetComponentInChildren<UIMoneyButtons>(true);
            rewardPopup = GetComponentInChildren<UIRewardPopup>(true);
			creatures = GetComponentInChildren<UICreatures>(true);
			upgrades = GetComponentInChildren<UIUpgrades>(true);
            map = GetComponentInChildren<UIMap>(true);
			collection = GetComponentInChildren<UICollection>(true);
            nextEpochSelection = GetComponentInChildren<UINextEpochChoose>(true);
			moneyBox = GetComponentInChildren<UIMoneyBox>(true);
            notEnoughHardMoney = GetComponentInChildren<UINotEnoughMoney>(true);
            starterPackPopup = GetComponentInChildren<UIStarterPackPopup>(true);
            newCreature = GetComponentInChildren<UINewCreature>(true);
            missionEmpty = GetComponentInChildren<UIMissionEmpty>(true);
            missionActive = GetComponentInChildren<UIMissionActive>(true);
            missionRewards = GetComponentInChildren<UIMissionRewards>(true);
            missionsList = GetComponentInChildren<UIMissionsList>(true);
            newEpoch = GetComponentInChildren<UINewEpoch>(true);
            hardMoneyBonus = GetComponentInChildren<HardMoneyBonus>(true);
			tutorial = GetComponentInChildren<TutorialPanel>(true);
			noSpace = GetComponentInChildren<UINoSpace>(true);
			rateus = GetComponentInChildren<UIRateUs>(true);
			vip = GetComponentInChildren<UIVip>(true);
			vipDailyReward = GetComponentInChildren<UIVipDailyReward>(true);
			gdpr = GetComponentInChildren<UIGDPR>(true);
			coinsBooster = GetComponentInChildren<UICoinsBooster>(true);
			adsEvolve = GetComponentInChildren<UIAdsEvolve>(true);
			chestOpen = GetComponentInChildren<UIChestOpen>(true);
			chestReward = GetComponentInChildren<UIChestReward>(true);
			quit = GetComponentInChildren<UIQuit>(true);

            // Every UIBase is initialised here, including panels that are not assigned to a named
            // field.
            allUI = new List<UIBase>(GetComponentsInChildren<UIBase>(true));
            foreach (var ui in allUI) {
                ui.Init();
            }

            // This list is built before the sort below, so back-button priority follows hierarchy
            // order and not sibling index.
            backUIs = new List<UIBase>();
            foreach (var ui in allUI) {
                if (ui.HideWithBackButton)
                    backUIs.Add(ui);
            }

            // The sort compares only the sibling index within each panel's own parent, so panels
            // under different parents can share an index and keep no defined order between them.
            allUI.Sort(delegate(UIBase p1, UIBase p2) {
                return p1.transform.GetSiblingIndex().CompareTo(p2.transform.GetSiblingIndex());
            });
        }

        /// <summary>
        /// Returns true if any listed panel is active; the loader counts, but game, moneyButtons
        /// and the mission panels are not checked.
        /// </summary>
        public bool IsSomethingShowing()
        {
            return noSpace.Active ||
                newCreature.Active ||
                newEpoch.Active ||
                bank.Active ||
                creatures.Active ||
                upgrades.Active ||
                map.Active ||
				collection.Active ||
				settings.Active ||
				moneyBox.Active ||
				gdpr.Active || 
				vip.Active || vipDailyReward.Active || rateus.Active ||loader.Active || coinsBooster.Active || nextEpochSelection.Active || adsEvolve.Active || chestOpen.Active
				|| chestReward.Active || quit.Active
				;

        }

        public void PreLobbyInit()
        {
        }

        /// <summary>
        /// The panels are updated before the event is raised, so listeners already see the new
        /// layout.
        /// </summary>
        public void SetState(UIState state)
        {
            this.state = state;
            updateUI();
            if (onStateChanged != null)
                onStateChanged(state);
        }

        /// <summary>
        /// For example, BankSoft shows game, money buttons and bank, and hides loader and map; Map
        /// shows only money buttons and map out of these five panels.
        /// </summary>
        public void updateUI()
        {
            loader.SetActive(state == UIState.Loading);

			var showBank = (state == UIState.BankHard || state == UIState.BankSoft || state == UIState.Boosters);

            game.SetActive(state == UIState.Game || showBank);
			moneyButtons.SetActive(state == UIState.Game || showBank || state == UIState.Map);
			
			bank.SetActive(showBank);

            map.SetActive(state == UIState.Map);
        }

        private void Update()
        {
            // In Unity the Android back button arrives as KeyCode.Escape.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backAction();
            }
        }

        private void backAction()
        {
            // Walks from the end so that the later panel in the hierarchy closes first, and closes
            // only one panel per key press.
            for (int i = backUIs.Count - 1; i >= 0; i--) {
                var ui = backUIs[i];
                if (!ui.Active)
                    continue;

                // The map belongs to a state, so it is left by changing the state to Game; hiding
                // it directly would leave the state at Map.
                if (ui is UIMap)
                    Core.UI.SetState(UIState.Game);
                else
                    ui.Hide();
                return;
            }

            // This line is reached only when no back-closable panel is active.
            Core.UI.quit.Show();
        }
    }
}
