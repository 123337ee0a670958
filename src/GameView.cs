/*
 * The view of the game field: which era is shown.
 */
namespace Clicker
{
    public class GameView
    {
        public int selectedEpochId;

        public void SelectEpoch(int epochId)
        {
            selectedEpochId = epochId;
            GameManager.EpochSelected();
        }
    }
}
