/*
 * One era's field, over the cells kept in the planet save.
 */
namespace Clicker
{
    public class EpochController
    {
        public int epochId;
        public int[] cells;

        public EpochController(int epochId, int[] cells)
        {
            this.epochId = epochId;
            this.cells = cells;
        }

        public bool EnoughSpaceForSpawn { get { return System.Array.IndexOf(cells, 0) >= 0; } }
    }
}
