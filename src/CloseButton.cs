/*
 * Makes the Button on this object hide the nearest UIBase panel above it in the hierarchy. The
 * panel is looked up once in Awake, so later reparenting still closes the original panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class CloseButton : MonoBehaviour
    {

        #region Serialized

        #endregion

        #region Objects

        UIBase parentPanel;

        void Awake()
        {
            parentPanel = GetComponentInParent<UIBase>();
            var btn = GetComponent<Button>();
            btn.onClick.AddListener(() =>
            {
                parentPanel.Hide();
            });
        }

        #endregion

        #region Logic

        #endregion

        #region Public

        #endregion
    }
}
