/*
 * Shows a privacy notice until the player confirms it once. The confirmation is a PlayerPrefs
 * flag, and Trigger opens the panel only while that flag is unset. OK saves the flag at once but
 * hides the panel only after a half-second Core.WaitBefore delay. The link button opens the policy
 * page with Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
    public class UIGDPR : UIBase {
        [SerializeField]
        private Button okBtn;
        [SerializeField]
        private Button linkBtn;

        private bool shown {
            get {
                return PlayerPrefs.GetInt("gdpr", 0) == 1;
            }
            set {
                PlayerPrefs.SetInt("gdpr", value ? 1 : 0);
            }
        }

        public override void Init() {
            base.Init();
            okBtn.onClick.AddListener(() => {
                shown = true;
                Core.WaitBefore(0.5f, () => {
                    Hide();
                });
            });
            linkBtn.onClick.AddListener(() => {
                Application.OpenURL("https://docs.example/privacy-policy");
            });
        }

        public void Trigger() {
            if (!shown) Show();
        }
    }
}
