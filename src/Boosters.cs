/*
 * Starts and extends the booster timers. While they run, Income doubles and IncomeX4 quadruples
 * the income, BubbleTime halves the bubble period and CreaturesDiscount halves creature prices.
 */
namespace Clicker
{
    public class Boosters
    {
        public void AddBoosterTime(BoosterType type, int seconds)
        {
            var timer = Core.Player.Timers.GetTimerById(timerId(type));
            if (timer == null)
            {
                timer = new PlayerTimer { id = timerId(type), endTime = Core.Time.serverTime };
                Core.Player.Timers.timers.Add(timer);
            }
            else if (timer.IsFinished)
                timer.endTime = Core.Time.serverTime;
            timer.endTime = timer.endTime.AddSeconds(seconds);
            Core.Player.RaiseChanged();
        }

        public bool IsActive(BoosterType type)
        {
            var timer = Core.Player.Timers.GetTimerById(timerId(type));
            return timer != null && !timer.IsFinished;
        }

        private int timerId(BoosterType type)
        {
            switch (type)
            {
                case BoosterType.Income:
                    return Core.Player.Timers.incomeBoosterTimerId;
                case BoosterType.IncomeX4:
                    return Core.Player.Timers.incomeX4BoosterTimerId;
                case BoosterType.BubbleTime:
                    return Core.Player.Timers.bubbleBoosterTimerId;
                default:
                    return Core.Player.Timers.discountBoosterTimerId;
            }
        }
    }
}
