/*
 * Holds the references for one era tab: its button, icon, alert marker and selection arrow, plus
 * the era it stands for. EpochsList fills and drives these tabs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class EpochListItem : MonoBehaviour
    {
        #region Serialized

        [SerializeField] public Button btn;
        [SerializeField] public Image epochIconImage;
        [SerializeField] public Image alertImage;
        [SerializeField] public Image arrowImage;

        #endregion

        #region Objects

        #endregion

        #region Logic
        public EpochData epoch { get; set; }
        #endregion

        #region Public

        #endregion
    }
}
