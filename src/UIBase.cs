/*
 * Base panel that shows and hides its object with an animation and tells subscribers about it.
 * Awake stretches the RectTransform to its anchors, marks the panel active and then hides it, so a
 * panel starts hidden and raises onHide once. Show and Hide run the same setup themselves if
 * called before Awake, which then skips it. Show turns the object on, plays the Simple or Popup
 * clip and raises onShow; Hide turns it off and raises onHide. Subclasses override the virtual
 * hooks, and BackAction returns false unless overridden.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
	public class UIBase : MonoBehaviour {
		public enum AnimationType { Simple, Popup }

		public event OnShow onShow;
		public event OnHide onHide;
		public bool Active { get; private set; }
		public RectTransform rt { get; private set; }
		private Animation anim;
		public AnimationType animType;
		public bool HideWithBackButton;

		private CanvasGroup cnvGroup;
		private bool inited;
		
		public virtual void Init() {
		}

		protected virtual void Awake() {
			if (!inited)
				init();
		}

		protected virtual void Start() {
		}

		protected virtual void OnEnable() {
		}

		protected virtual void OnDisable() {
			// Alpha is set back to 0 on disable, so a panel that is shown again starts at zero
			// alpha.
			cnvGroup.alpha = 0;
		}

		protected virtual void OnDestroy() {
		}

		private void init() {
			inited = true;
			rt = transform as RectTransform;
			// Zero offsets make the rect fill its anchors exactly.
			rt.offsetMin = rt.offsetMax = Vector2.zero;
			// Active is set to true first so that the Hide call below passes its check and
			// actually turns the object off.
			Active = true;
			cnvGroup = GetComponent<CanvasGroup>();
			Hide();
			anim = GetComponent<Animation>();
		}

		public virtual void Show() {
			if (!inited)
				init();
			// Show and Hide check Active, so repeated calls do not replay clips or raise events
			// twice.
			if (!Active) {
				gameObject.SetActive(true);
				Active = true;
                switch (animType)
                {
                    case UIBase.AnimationType.Popup:
                        anim.Play("PopupShow", PlayMode.StopAll);
                        break;
                    case UIBase.AnimationType.Simple:
                        anim.Play("SimpleShow", PlayMode.StopAll);
                        break;
                }

				if (onShow != null)
					onShow();
			}
		}

		public virtual void Hide() {
			if (!inited)
				init();
			if (Active) {
				gameObject.SetActive(false);
				Active = false;
				if (onHide != null)
					onHide();
			}
		}

		public void SetActive(bool active) {
			if (active)
				Show();
			else
				Hide();
		}

		public virtual bool BackAction() {
			return false;
		}
	}
}
