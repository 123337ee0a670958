/*
 * A creature shown on the field.
 */
namespace Clicker
{
    public class CreatureView
    {
        public CreatureController creatureController;

        public CreatureView(CreatureController creatureController)
        {
            this.creatureController = creatureController;
        }

        /// <summary>
        /// The creature on this cell becomes the new one, which is collected if it is new.
        /// </summary>
        public void Evolve(int newCreatureId)
        {
            creatureController.creatureId = newCreatureId;
            GameManager.gameController.Collect(newCreatureId);
            Core.Player.RaiseChanged();
        }
    }
}
