/*
 * The player's state: money, planets, timers and missions. OnChanged tells the UI that any of it
 * changed; it is raised first by Init, once the UI listens.
 */
using System;
using Swensen;

namespace Clicker
{
    public class Player
    {
        public event Action OnChanged;
        public bool Initialized { get; private set; }
        /// <summary>
        /// 0 while ads are on.
        /// </summary>
        public int NoAds;
        public BigInt soft;
        public int hard;
        public PlanetsSave PlanetsSave = new PlanetsSave();
        public PlayerTimers Timers = new PlayerTimers();
        public PlayerMissions Missions = new PlayerMissions();

        public Player()
        {
            soft = Core.GameData.Gameplay.startSoft;
            hard = Core.GameData.Gameplay.startHard;
        }

        public void Init()
        {
            Initialized = true;
            RaiseChanged();
        }

        public void RaiseChanged()
        {
            if (OnChanged != null)
                OnChanged();
        }

        public bool EnoughMoney(Price price)
        {
            return price.priceType == MoneyType.Soft ? soft >= price.priceValue : hard >= price.priceValue;
        }

        /// <summary>
        /// Takes the price and reports it; returns false and changes nothing when money is short.
        /// </summary>
        public bool SpendMoney(Price price, GameCategory category, GameScreen screen, string itemId)
        {
            if (!EnoughMoney(price))
                return false;
            if (price.priceType == MoneyType.Soft)
            {
                soft = soft - price.priceValue;
                Core.Analytics.SendSoftEvent(category, screen, itemId, price.priceValue);
            }
            else
            {
                hard -= (int)price.priceValue;
                Core.Analytics.SendHardEvent(category, screen, itemId, (int)price.priceValue);
            }
            RaiseChanged();
            return true;
        }

        public void AddMoney(MoneyType type, BigInt value)
        {
            if (type == MoneyType.Soft)
                soft = soft + value;
            else
                hard += (int)value;
            RaiseChanged();
        }
    }
}
