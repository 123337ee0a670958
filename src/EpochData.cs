/*
 * One era: its creatures from lowest to highest and the eras that follow it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Clicker
{
    public class EpochData
    {
        public int id;
        public string epochName;
        public List<int> creatures;
        public List<int> nextEpochs;

        public Sprite EpochIcon { get { return Resources.Load<Sprite>("epochs/" + epochName); } }
    }
}
