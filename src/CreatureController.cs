/*
 * One cell of an era's field and the creature it holds.
 */
namespace Clicker
{
    public class CreatureController
    {
        private readonly int[] cells;
        private readonly int index;

        public CreatureController(int[] cells, int index)
        {
            this.cells = cells;
            this.index = index;
        }

        public int creatureId { get { return cells[index]; } set { cells[index] = value; } }
    }
}
