/*
 * The list of missions to start; it sets up its entries once and refreshes them on each show.
 */
using UnityEngine;

namespace Clicker
{
    public class UIMissionsList : UIBase
    {
        public override void Init()
        {
            base.Init();
            foreach (var item in GetComponentsInChildren<MissionListItem>(true))
                item.Init();
        }

        public override void Show()
        {
            base.Show();
            foreach (var item in GetComponentsInChildren<MissionListItem>(true))
                item.UpdateUI();
        }
    }
}
