/*
 * Animates a loading bar that creeps forward at a random, slowing rate. It stops at 0.8 until
 * SetComplete, which jumps the value to 1. The value drives the bar's right anchor.
 */
using UnityEngine;

namespace Clicker {
    public class UILoader : UIBase {
        [SerializeField]
        private RectTransform progress;

        private float progressVal;
        private bool complete;

        public override void Show() {
            base.Show();
            progressVal = 0f;
            complete = false;
        }

        public void SetComplete() {
            complete = true;
            progressVal = 1f;
        }

        void Update() {
            // The step shrinks as progress grows: the factor is 1 - 1.5 × progress, floored at
            // 0.01. At 0.4 it is 0.4, and past about 0.66 it stays at 0.01.
            progressVal += Time.deltaTime * 0.2f * Random.Range(0.1f, 2f) * Mathf.Clamp(1f - progressVal * 1.5f, 0.01f, 1f);
            if (complete) {
                progressVal = Mathf.Clamp01(progressVal);
            } else {
                progressVal = Mathf.Clamp(progressVal, 0f, 0.8f);
            }

            progress.anchorMax = new Vector2(progressVal, 1f);
            progress.offsetMax = Vector3.zero;
        }
    }
}
