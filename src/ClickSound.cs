/*
 * Adds a listener to this object's button that plays the UI click sound, if the audio manager
 * exists when the click happens.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
	public class ClickSound : MonoBehaviour {
		void Awake() {
			var btn = GetComponent<Button>();
			if (btn == null) {
				Debug.LogError("No button component");
				return;
			}
			btn.onClick.AddListener(() => {
				if (Core.Audio != null) {
					Core.Audio.PlayUI(AudioManager.UISoundType.Click);
				}
			});
		}
	}
}
