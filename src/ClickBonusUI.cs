/*
 * Keeps a pool of 20 floating labels that show tap bonuses over points in the world. Awake stores
 * the instance in a static field and builds the pool: the template itself is the first entry, and
 * 19 copies of its parent are created under this object. The static Show hands the text to the
 * first free entry. That entry follows a slightly shifted world point, plays its animation and
 * frees itself after two seconds. Update moves the busy entries along and recomputes, each frame,
 * the shared ratio of screen to canvas that their positions use. When all 20 entries are busy, new
 * requests are dropped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class ClickBonusUI : MonoBehaviour
    {
        private static ClickBonusUI Instance;

        [SerializeField] private Text textTemplate;

        [SerializeField] private Color damageColor;
        [SerializeField] private Color criticalDamageColor;

        private TextObject[] textObjects;

        private static float screenFactor;

        /// <summary>
        /// One pooled label: its text, its coin image, its animation and the parent RectTransform
        /// that actually moves.
        /// </summary>
        private class TextObject
        {
            /// <summary>
            /// Marks the entry as in use. show sets it and update clears it after two seconds. It
            /// is separate from Text.enabled.
            /// </summary>
            public bool enabled;

            private Text textField;
            private Image coinImage;
            private Animation animator;
            private RectTransform parentRt;
            private Vector3 worldPosition;

            private float timer;

            public void initialize(Text textField, Image coinImage)
            {
                this.textField = textField;
                this.coinImage = coinImage;
                // The text and coin image start hidden, and show does not turn them back on
                // itself.
                textField.enabled = false;
                coinImage.enabled = false;
                animator = textField.GetComponent<Animation>();
                parentRt = (textField.transform.parent as RectTransform);
                if (animator.isPlaying)
                    animator.Stop();
            }

            public void show(string text, Color color, Vector3 worldPosition)
            {
                // Adds a random shift of up to 0.25 on x and z, so quick taps on the same point do
                // not stack exactly.
                this.worldPosition = worldPosition + new Vector3(UnityEngine.Random.Range(-0.25f, 0.25f), 0, UnityEngine.Random.Range(-0.25f, 0.25f));
                updatePosition();

                enabled = true;
                textField.text = text;
                textField.color = color;
                timer = 0;
                // If the entry is reused while its clip is still playing, the clip carries on
                // rather than restarting.
                if (!animator.isPlaying)
                    animator.Play();
            }

            public void update()
            {
                timer += Time.deltaTime;
                // Only the flag is cleared here, which makes the entry available to the next Show.
                if (timer >= 2)
                    enabled = false;
                updatePosition();
            }

            void updatePosition()
            {
                // Screen pixels divided by screenFactor give canvas units. For example, a
                // 1080-pixel screen over a 540-unit canvas gives a factor of 2, so pixel (540,
                // 300) becomes (270, 150).
                Vector3 p = Camera.main.WorldToScreenPoint(worldPosition);
                parentRt.anchoredPosition = p / screenFactor;
            }

            public void Disable()
            {
                enabled = false;
                if (animator.isPlaying)
                    animator.Stop();
                textField.enabled = false;
                coinImage.enabled = false;
            }
        }

        void Awake()
        {
            Instance = this;
            initialize();
        }

        void OnDisable()
        {
            // Hides every busy label and stops its animation when the canvas is disabled.
            foreach (var t in textObjects)
                if (t.enabled)
                    t.Disable();
        }

        void Update()
        {
            foreach (var t in textObjects)
                if (t.enabled)
                    t.update();
            var canvasRt = transform as RectTransform;
            // Recomputed every frame, so changes of resolution or canvas size are followed.
            screenFactor = Screen.width / canvasRt.rect.width;
        }

        private void initialize()
        {
            textObjects = new TextObject[20];
            textObjects[0] = new TextObject();
            textObjects[0].initialize(textTemplate, textTemplate.GetComponentInChildren<Image>());
            for (int i = 1; i < textObjects.Length; i++)
            {
                // The template's parent is copied because the parent RectTransform is what moves.
                // Each copy is placed under this object.
                var template = GameObject.Instantiate(textTemplate.transform.parent, transform);
                textObjects[i] = new TextObject();
                textObjects[i].initialize(template.GetComponentInChildren<Text>(), template.GetComponentInChildren<Image>());
            }
        }

        public static void Show(string str, bool isCritical, Vector3 worldPosition)
        {
            // Requests made while no instance exists are ignored.
            if (Instance == null)
                return;
            Instance.show(str, isCritical, worldPosition);
        }

        private void show(string str, bool isCritical, Vector3 worldPosition)
        {
            findField(str, isCritical ? criticalDamageColor : damageColor, worldPosition);
        }

        private void findField(string str, Color color, Vector3 worldPosition)
        {
            // A straight scan: the first free entry gets the text.
            foreach (var t in textObjects)
            {
                if (!t.enabled)
                {
                    t.show(str, color, worldPosition);
                    break;
                }
            }
        }
    }
}
