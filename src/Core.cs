/*
 * Holds the game's services for every script to reach, runs delayed actions on game time, and
 * creates service objects.
 */
using System;
using UnityEngine;

namespace Clicker
{
    public static class Core
    {
        public static UICore UI;
        public static Player Player;
        public static GameData GameData;
        public static AdsManager Ads;
        public static AnalyticsManager Analytics;
        public static AppsFlyerManager AppsFlyer;
        public static AudioManager Audio;
        public static Store Store;
        public static Boosters Boosters;
        public static PeriodicAds PeriodicAds;
        public static Localizator Localizator;
        public static GameSettings GameSettings;
        public static GameTime Time;

        /// <summary>
        /// Runs the action once, on the first frame by which this many seconds of game time have
        /// passed.
        /// </summary>
        public static void WaitBefore(float seconds, Action action)
        {
            float passed = 0;
            Action tick = null;
            tick = () =>
            {
                passed += UnityEngine.Time.deltaTime;
                if (passed < seconds)
                    return;
                GlobalEvents.onUpdate -= tick;
                action();
            };
            GlobalEvents.onUpdate += tick;
        }

        public static T CreateInstance<T>() where T : MonoBehaviour
        {
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }
    }
}
