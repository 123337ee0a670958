/*
 * Gameplay settings: unlocks, limits, booster and spawn times, field size and start money.
 */
using Swensen;

namespace Clicker
{
    public class GameplayData
    {
        public int boostersCreatureLock;
        public int mapCreatureLock;
        public int adsCreaturePurchasesPerSession;
        public int incomeX2Seconds;
        public int incomeX4Seconds;
        public int fieldCells;
        public float bubbleSpawnSeconds;
        public int periodicAdsSeconds;
        public BigInt startSoft;
        public int startHard;
    }
}
