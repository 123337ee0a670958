/*
 * The HUD button that opens the starter pack offer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class StarterPackButton : MonoBehaviour
    {
        public void Init()
        {
            GetComponent<Button>().onClick.AddListener(() =>
            {
                Core.UI.starterPackPopup.Show();
            });
        }
    }
}
