/*
 * The panel that greets a newly opened era by its name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class UINewEpoch : UIBase
    {
        [SerializeField] Text epochNameField;

        public void Show(int epochId)
        {
            epochNameField.text = Core.Localizator.Get(Core.GameData.Epochs.GetById(epochId).epochName);
            Show();
        }
    }
}
