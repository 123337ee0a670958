/*
 * Greys a purchase button while the player can't afford its price; the click still works.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class PurchaseButtonDisabler : MonoBehaviour
    {
        [SerializeField] Image buttonImage;

        public void SetPrice(Price price)
        {
            buttonImage.color = Core.Player.EnoughMoney(price) ? Color.white : Color.gray;
        }
    }
}
