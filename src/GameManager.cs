/*
 * Starts the game. Awake creates the services, loads the data and makes the player, so every
 * other script finds them in its Start. Start joins the UI, the player and the field and leaves the
 * loader for the game. Each frame raises the global update and spawns the selected era's first
 * creature once per bubble period while its field has room.
 */
using System;
using UnityEngine;

namespace Clicker
{
    public class GameManager : MonoBehaviour
    {
        public static GameController gameController;
        public static GameView gameView;
        public static int tutorialState;
        public static float timeFromLastBubbleSpawn;
        public static float bubbleSpawnPeriod;
        public static bool isMagnetActive;
        public static float timeFromLastMagnet;
        public static float magnetPeriod;
        public static event Action onEpochSelected;

        public static void EpochSelected()
        {
            if (onEpochSelected != null)
                onEpochSelected();
        }

        void Awake()
        {
            Core.GameData = GameData.Load();
            Core.Localizator = new Localizator();
            Core.GameSettings = new GameSettings();
            Core.Store = new Store();
            Core.Time = new GameTime();
            Core.Analytics = Core.CreateInstance<AnalyticsManager>();
            Core.AppsFlyer = Core.CreateInstance<AppsFlyerManager>();
            Core.Audio = Core.CreateInstance<AudioManager>();
            Core.Ads = Core.CreateInstance<AdsManager>();
            Core.Boosters = new Boosters();
            Core.PeriodicAds = new PeriodicAds();
            Core.Player = new Player();
            bubbleSpawnPeriod = Core.GameData.Gameplay.bubbleSpawnSeconds;
        }

        void Start()
        {
            Core.UI = FindObjectOfType<UICore>();
            Core.UI.Init();
            Core.UI.SetState(UIState.Loading);
            Core.Player.Init();
            gameController = new GameController();
            gameView = new GameView();
            gameView.SelectEpoch(1);
            Core.UI.GetComponentInChildren<MergeBonusChest>(true).Init();
            Core.UI.loader.SetComplete();
            Core.UI.SetState(UIState.Game);
            Core.UI.game.enableVipIfNeeded();
            Core.UI.gdpr.Trigger();
        }

        void Update()
        {
            if (GlobalEvents.onUpdate != null)
                GlobalEvents.onUpdate();
            bubbleSpawnPeriod = Core.GameData.Gameplay.bubbleSpawnSeconds / (Core.Boosters.IsActive(BoosterType.BubbleTime) ? 2f : 1f);
            if (!gameController.epochById[gameView.selectedEpochId].EnoughSpaceForSpawn)
                return;
            timeFromLastBubbleSpawn += Time.deltaTime;
            if (timeFromLastBubbleSpawn >= bubbleSpawnPeriod)
            {
                timeFromLastBubbleSpawn = 0;
                gameController.AddCreatureRandomPosition(Core.GameData.Epochs.GetById(gameView.selectedEpochId).creatures[0]);
            }
        }
    }
}
