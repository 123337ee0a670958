/*
 * Declares a panel type that adds nothing to UIBase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class UIBoosters : UIBase
    {
        #region Serialized


        #endregion

        #region Objects

        #endregion

        #region Logic

        #endregion

        #region Public

        #endregion
    }
}
