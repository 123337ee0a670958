/*
 * The alert that an era's field is full, naming the era.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class UINoSpace : UIBase
    {
        [SerializeField] Text epochNameField;

        public void Show(int epochId)
        {
            epochNameField.text = Core.Localizator.Get(Core.GameData.Epochs.GetById(epochId).epochName);
            Show();
        }
    }
}
