/*
 * The HUD button that opens the coin booster offer. It shows only while a tier can be taken
 * today: x2 when it wasn't taken today, x4 while x2 runs and x4 wasn't taken today.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class CoinsBoosterButton : MonoBehaviour
    {
        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(() =>
            {
                Core.UI.coinsBooster.Show();
            });
        }

        void Start()
        {
            ForceCheck();
        }

        public void ForceCheck()
        {
            var timers = Core.Player.Timers;
            long today = Core.Time.DayUniqId;
            bool x2Running = Core.Boosters.IsActive(BoosterType.Income);
            bool canTake = (!x2Running && timers.lastTakenX2Booster != today) ||
                (x2Running && !Core.Boosters.IsActive(BoosterType.IncomeX4) && timers.lastTakenX4Booster != today);
            gameObject.SetActive(canTake);
        }
    }
}
