/*
 * The eras, which form a tree through nextEpochs.
 */
using System.Collections.Generic;

namespace Clicker
{
    public class EpochsData
    {
        public List<EpochData> epochs;

        public EpochData GetById(int id)
        {
            return epochs.Find(e => e.id == id);
        }

        public EpochData GetByCreatureId(int creatureId)
        {
            return epochs.Find(e => e.creatures.Contains(creatureId));
        }
    }
}
