/*
 * Plays the popup show and hide sounds by subscribing to the events of the UIBase on the same
 * object. If there is no UIBase, it logs an error and subscribes to nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
	public class PopupSound : MonoBehaviour {
		void Awake() {
			UIBase popup = GetComponent<UIBase>();
			if (popup == null) {
				Debug.LogError("no ui component");
				return;
			}


			popup.onShow += () => {
				if (Core.Audio != null)
					Core.Audio.PlayUI(AudioManager.UISoundType.PopupShow);
			};

			popup.onHide += () => {
				if (Core.Audio != null)
					Core.Audio.PlayUI(AudioManager.UISoundType.PopupHide);
			};

		}
	}
}
