/*
 * Icons picked by code: one per chest reward type and the question mark of unknown creatures.
 * The art is missing here, so each is a blank placeholder sprite named after its use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Clicker
{
    public class Icons
    {
        private readonly Dictionary<RewardType, Sprite> chestRewardIcons = new Dictionary<RewardType, Sprite>();

        public Sprite QuestionMark = Resources.Load<Sprite>("icons/question_mark");

        public Sprite GetChestRewardIcon(RewardType type)
        {
            if (!chestRewardIcons.ContainsKey(type))
                chestRewardIcons[type] = Resources.Load<Sprite>("icons/chest_" + type);
            return chestRewardIcons[type];
        }
    }
}
