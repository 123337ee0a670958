/*
 * Runs the main HUD: menu buttons, booster countdowns and bubble spawn progress each frame, and
 * attention markers on the menu buttons. onPlayerChanged, subscribed in Init, is the central
 * refresh. It re-reads the booster timers that Update counts down, sets menu button visibility,
 * and runs the four attention checks. Each check takes a per-planet snapshot the first time the
 * player is initialized. It lights its marker when the current planet's value differs from that
 * snapshot, and clicking the matching button clears the marker.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Clicker {
    public class UIGame : UIBase {
        [SerializeField]
        private Button creaturesBtn;
        [SerializeField]
        private Button upgradesBtn;
        [SerializeField]
        private Button boostersBtn;
        [SerializeField]
        private Button mapBtn;
        /// <summary>
        /// Public because the chest panels hide this button and schedule it to reappear.
        /// </summary>
        [SerializeField]
        public ChestButton chestBtn;

        [SerializeField]
        private Image bubbleProgressImage;
        [SerializeField]
        private Text bubbleProgressField;
        [SerializeField]
        private Button magnetBtn;
        [SerializeField]
        private Image magnetProgressImage;
        [SerializeField]
        private GameObject magnetOffObject;
        [SerializeField]
        private GameObject magnetOnObject;

        [SerializeField]
        private GameObject creaturesBonusObject;
        [SerializeField]
        private Text creaturesBonusTimerField;
        [SerializeField]
        private GameObject bubbleBonusObject;
        [SerializeField]
        private Text bubbleBonusTimerField;

        [SerializeField]
        private Text fullField;

        [SerializeField]
        public StarterPackButton starterPackButton;

        /// <summary>
        /// Public so the coins booster panel can make it re-check after an ad.
        /// </summary>
        [SerializeField]
        public CoinsBoosterButton coinsBoosterButton;

        [SerializeField]
        public Button vipButton;

        /// <summary>
        /// Set in onPlayerChanged and polled every frame by updateBoostersTimers. Null until the
        /// first player change after initialization.
        /// </summary>
        private PlayerTimer creaturesBoosterTimer;
        private PlayerTimer bubbleBoosterTimer;

        [SerializeField]
        public EpochsList epochsList;

        [SerializeField]
        private GameObject attentionCreatures;

        [SerializeField]
        private GameObject attentionUpgrades;

        [SerializeField]
        private GameObject attentionBoosters;

        [SerializeField]
        private GameObject attentionMap;

        /// <summary>
        /// Each flag and dictionary pair is a lazy snapshot keyed by planet id. The dictionary
        /// holds the last seen value of whatever lights that marker.
        /// </summary>
        private bool mapAttentionInitialized;
        private Dictionary<int, bool> mapAttentionDic;

        private bool boostersAttentionInitialized;
        private Dictionary<int, bool> boostersAttentionDic;

        private bool upgradesAttentionInitialized;
        private Dictionary<int, int> upgradesAttentionDic;

        private bool creaturesAttentionInitialized;
        private Dictionary<int, int> creaturesAttentionDic;

        public override void Init() {
            base.Init();
            creaturesBtn.onClick.AddListener(onClickCreatures);
            upgradesBtn.onClick.AddListener(onClickUpgrades);
            boostersBtn.onClick.AddListener(onClickBoosters);
            mapBtn.onClick.AddListener(onClickMap);
            magnetBtn.onClick.AddListener(onClickMagnet);

            vipButton.onClick.AddListener(() => {
                Core.UI.vip.Show();
            });
            // Stays hidden until enableVipIfNeeded shows it.
            vipButton.gameObject.SetActive(false);

            starterPackButton.Init();
            epochsList.Init();

            // From here on, every player change refreshes the HUD.
            Core.Player.OnChanged += onPlayerChanged;
            // Markers start hidden and appear only through the update*Attention checks.
            attentionCreatures.SetActive(false);
            attentionBoosters.SetActive(false);
            attentionMap.SetActive(false);
            attentionUpgrades.SetActive(false);
        }

        private void onPlayerChanged() {
            // Everything below reads Core.Player and its current planet, so nothing runs before
            // the player is initialized.
            if (!Core.Player.Initialized) return;
            
            updateMagnetActive();
            // Timers are fetched again on each change so a booster started elsewhere gets its
            // countdown shown.
            creaturesBoosterTimer = Core.Player.Timers.GetTimerById(Core.Player.Timers.discountBoosterTimerId);
            creaturesBonusObject.SetActive(creaturesBoosterTimer != null && !creaturesBoosterTimer.IsFinished);

            bubbleBoosterTimer = Core.Player.Timers.GetTimerById(Core.Player.Timers.bubbleBoosterTimerId);
            bubbleBonusObject.SetActive(bubbleBoosterTimer != null && !bubbleBoosterTimer.IsFinished);
            
            // On planet 1 each menu button appears only once its feature is reached. On any other
            // planet all four show.
            creaturesBtn
                .gameObject.SetActive(Core.Player.PlanetsSave.CurrentPlanet.planetId != 1 ||
                                      Core.Player.PlanetsSave.CurrentPlanet.GetAvailableForPurchaseCreatures().Count >
                                      0);
            upgradesBtn
                .gameObject.SetActive(
                    Core.Player.PlanetsSave.CurrentPlanet.planetId != 1 ||
                    Core.Player.PlanetsSave.CurrentPlanet.HasAnyUpgradesAvailable());
            // Boosters and map unlock on planet 1 when the current planet's collection contains
            // boostersCreatureLock or mapCreatureLock.
            boostersBtn
                .gameObject.SetActive(Core.Player.PlanetsSave.CurrentPlanet.planetId != 1 ||
                                      Core.Player.PlanetsSave.CurrentPlanet.collection.Contains(Core.GameData.Gameplay
                                          .boostersCreatureLock));
            mapBtn
                .gameObject.SetActive(Core.Player.PlanetsSave.CurrentPlanet.planetId != 1 ||
                                      Core.Player.PlanetsSave.CurrentPlanet.collection.Contains(Core.GameData.Gameplay
                                          .mapCreatureLock));

            // The epoch list only shows when the planet has more than one epoch.
            epochsList.gameObject.SetActive(Core.Player.PlanetsSave.CurrentPlanet.epochs.Count > 1);
            
            updateCreatureAttention();
            updateUpgradesAttention();
            updateBoostersAttention();
            updateMapAttention();

            // This only hides the VIP button once VIP is active; showing it is left to
            // enableVipIfNeeded.
            if (vipButton.gameObject.activeInHierarchy && Core.Store.VipActive) {
                vipButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the button only when VIP is inactive, tutorialState is 0 and the store is
        /// initialized; otherwise it hides it.
        /// </summary>
        public void enableVipIfNeeded() {
            Core.UI.game.vipButton.gameObject.SetActive(
                !Core.Store.VipActive && GameManager.tutorialState == 0 && Core.Store.IsInitialized);
        }

        private void updateMapAttention() {
            // On first use, records for every planet whether it holds the map lock creature.
            // Planets the player doesn't have start as false.
            if (!mapAttentionInitialized) {
                if (!Core.Player.Initialized) return;
                mapAttentionDic = new Dictionary<int, bool>();
                mapAttentionInitialized = true;
                foreach (PlanetData planetData in Core.GameData.Planets.planets) {
                    mapAttentionDic.Add(planetData.id, false);
                    if (Core.Player.PlanetsSave.HasPlanet(planetData.id)) {
                        mapAttentionDic[planetData.id] = Core.Player.PlanetsSave.GetPlanet(planetData.id).collection
                            .Contains(Core.GameData.Gameplay.mapCreatureLock);
                    }
                }
            }

            if (mapAttentionInitialized) {
                bool mapState = Core.Player.PlanetsSave.CurrentPlanet.collection
                    .Contains(Core.GameData.Gameplay.mapCreatureLock);
                // The marker lights when the lock state differs from the snapshot, for example
                // just after the lock creature is collected. The snapshot is then updated so each
                // change lights it once. currentPlanetId must be one of the planet ids in game
                // data, or this lookup throws.
                if (mapAttentionDic[Core.Player.PlanetsSave.currentPlanetId] != mapState) {
                    attentionMap.SetActive(true);
                    mapAttentionDic[Core.Player.PlanetsSave.currentPlanetId] = mapState;
                }
            }

            // An active mission not yet in progress also lights the map marker, apart from the
            // lock check. It stays lit until the map button is clicked.
            bool missionAttention = Core.Player.Missions.HasActiveMission() &&
                                     !Core.Player.Missions.IsInProgress();
            if (missionAttention) {
                attentionMap.SetActive(true);
            }
        }

        /// <summary>
        /// Same snapshot-and-compare pattern as the map marker, for boostersCreatureLock, with no
        /// mission check.
        /// </summary>
        private void updateBoostersAttention() {
            if (!boostersAttentionInitialized) {
                if (!Core.Player.Initialized) return;
                boostersAttentionDic = new Dictionary<int, bool>();
                boostersAttentionInitialized = true;
                foreach (PlanetData planetData in Core.GameData.Planets.planets) {
                    boostersAttentionDic.Add(planetData.id, false);
                    if (Core.Player.PlanetsSave.HasPlanet(planetData.id)) {
                        boostersAttentionDic[planetData.id] = Core.Player.PlanetsSave.GetPlanet(planetData.id).collection
                            .Contains(Core.GameData.Gameplay.boostersCreatureLock);
                    }
                }
            }

            if (boostersAttentionInitialized) {
                bool lockState = Core.Player.PlanetsSave.CurrentPlanet.collection
                    .Contains(Core.GameData.Gameplay.boostersCreatureLock);
                if (boostersAttentionDic[Core.Player.PlanetsSave.currentPlanetId] != lockState) {
                    attentionBoosters.SetActive(true);
                    boostersAttentionDic[Core.Player.PlanetsSave.currentPlanetId] = lockState;
                }
            }
        }

        /// <summary>
        /// Compares the count of available upgrades, so any change lights the marker, including a
        /// drop. With 3 available, buying one gives 2 != 3, and the marker lights.
        /// </summary>
        private void updateUpgradesAttention() {
            if (!upgradesAttentionInitialized) {
                if (!Core.Player.Initialized) return;
                upgradesAttentionDic = new Dictionary<int, int>();
                upgradesAttentionInitialized = true;
                foreach (PlanetData planetData in Core.GameData.Planets.planets) {
                    upgradesAttentionDic.Add(planetData.id, 0);
                    if (Core.Player.PlanetsSave.HasPlanet(planetData.id)) {
                        upgradesAttentionDic[planetData.id] = Core.Player.PlanetsSave.GetPlanet(planetData.id)
                            .GetAvailableUpgradesNumber();
                    }
                }
            }

            if (upgradesAttentionInitialized) {
                int number = Core.Player.PlanetsSave.CurrentPlanet.GetAvailableUpgradesNumber();
                if (upgradesAttentionDic[Core.Player.PlanetsSave.currentPlanetId] != number) {
                    attentionUpgrades.SetActive(true);
                    upgradesAttentionDic[Core.Player.PlanetsSave.currentPlanetId] = number;
                }
            }
        }

        /// <summary>
        /// Same pattern, using the count of creatures available for purchase on each planet.
        /// </summary>
        private void updateCreatureAttention() {
            if (!creaturesAttentionInitialized) {
                if (!Core.Player.Initialized) return;
                creaturesAttentionDic = new Dictionary<int, int>();
                creaturesAttentionInitialized = true;
                foreach (PlanetData planetData in Core.GameData.Planets.planets) {
                    creaturesAttentionDic.Add(planetData.id, 0);
                    if (Core.Player.PlanetsSave.HasPlanet(planetData.id)) {
                        creaturesAttentionDic[planetData.id] = Core.Player.PlanetsSave.GetPlanet(planetData.id)
                            .GetAvailableForPurchaseCreatures().Count;
                    }
                }
            }

            if (creaturesAttentionInitialized) {
                int number = Core.Player.PlanetsSave.CurrentPlanet.GetAvailableForPurchaseCreatures().Count;
                if (creaturesAttentionDic[Core.Player.PlanetsSave.currentPlanetId] != number) {
                    attentionCreatures.SetActive(true);
                    creaturesAttentionDic[Core.Player.PlanetsSave.currentPlanetId] = number;
                }
            }
        }

        /// <summary>
        /// Whenever the button exists, this hides it, whatever value GameManager.isMagnetActive
        /// holds.
        /// </summary>
        private void updateMagnetActive() {
            if (magnetBtn != null) {
                magnetBtn.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Runs every frame. Both helpers only read state and write text, fill amounts and
        /// visibility.
        /// </summary>
        private void Update() {
            updateBubbleProgressUI();
            updateBoostersTimers();
        }

        /// <summary>
        /// Minutes and seconds come from secondsLeft / 60 and secondsLeft % 60: 125 seconds gives 2
        /// and 5, each passed through StringsCache.GetNumberWithZero. Minutes are not folded into
        /// hours. A missing or finished timer hides its bonus object.
        /// </summary>
        private void updateBoostersTimers() {
            if (creaturesBoosterTimer != null && !creaturesBoosterTimer.IsFinished) {
                int secondsLeft = creaturesBoosterTimer.SecondsLeft;
                creaturesBonusTimerField.text = string.Format("{0:00}m {1:00}s",
                    StringsCache.GetNumberWithZero(secondsLeft / 60),
                    StringsCache.GetNumberWithZero(secondsLeft % 60));
            } else {
                creaturesBonusObject.SetActive(false);
            }

            if (bubbleBoosterTimer != null && !bubbleBoosterTimer.IsFinished) {
                int secondsLeft = bubbleBoosterTimer.SecondsLeft;
                bubbleBonusTimerField.text = string.Format("{0:00}m {1:00}s",
                    StringsCache.GetNumberWithZero(secondsLeft / 60),
                    StringsCache.GetNumberWithZero(secondsLeft % 60));
            } else {
                bubbleBonusObject.SetActive(false);
            }
        }

        private void updateBubbleProgressUI() {
            // Only the first entry of gameController.epochsList is checked for spawn space.
            bool enoughSpace = GameManager.gameController.epochsList[0].EnoughSpaceForSpawn;
            if (!enoughSpace) {
                // With no room to spawn, the bar shows full with the full label instead of a
                // countdown.
                bubbleProgressImage.fillAmount = 1;
                fullField.gameObject.SetActive(true);
            } else {
                // t is the elapsed fraction of the spawn period, clamped to 0..1, and the seconds
                // left round up. With a period of 10 and 7.2 elapsed, t is 0.72 and the label
                // shows 3.
                float t = Mathf.Clamp01(GameManager.timeFromLastBubbleSpawn / GameManager.bubbleSpawnPeriod);
                bubbleProgressImage.fillAmount = t;
                int seconds = Mathf.CeilToInt((1f - t) * GameManager.bubbleSpawnPeriod);
                bubbleProgressField.text = StringsCache.GetNumber(seconds);
                fullField.gameObject.SetActive(false);
            }
        }

        private void updateMagnetProgressUI() {
            float t = Mathf.Clamp01(GameManager.timeFromLastMagnet / GameManager.magnetPeriod);
            magnetProgressImage.fillAmount = t;
        }

        private void onClickMagnet() {
            GameManager.isMagnetActive = !GameManager.isMagnetActive;
            updateMagnetActive();
        }

        /// <summary>
        /// Each menu click also calls Core.PeriodicAds.Trigger and clears that button's attention
        /// marker.
        /// </summary>
        private void onClickMap() {
            Core.UI.SetState(UIState.Map);
            Core.PeriodicAds.Trigger();
            Core.Audio.PlayUI(AudioManager.UISoundType.UIToMap);
            attentionMap.SetActive(false);
        }

        private void onClickBoosters() {
            Core.UI.SetState(UIState.Boosters);
            Core.PeriodicAds.Trigger();
            attentionBoosters.SetActive(false);
        }

        private void onClickUpgrades() {
            Core.UI.upgrades.Show();
            Core.PeriodicAds.Trigger();
            attentionUpgrades.SetActive(false);
        }

        private void onClickCreatures() {
            Core.UI.creatures.Show();
            Core.PeriodicAds.Trigger();
            attentionCreatures.SetActive(false);
        }
    }
}
