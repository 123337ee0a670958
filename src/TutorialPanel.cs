/*
 * Moves a tutorial hand pointer and shows or hides a creature image on a canvas. Callers run
 * HandToPointPulse or HandPointToFrom each frame with world positions. Both project the point
 * through the main camera to viewport coordinates and turn that into a position measured from the
 * centre of CanvasRect. SetHandActive turns the hand on or off and sets the alpha that Update
 * fades towards.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
	public class TutorialPanel : MonoBehaviour {
		[SerializeField] public RectTransform handObject;
		[SerializeField] public RectTransform creatureObject;
		[SerializeField] private CanvasGroup handGroup;

		private float targetAlpha;

		[SerializeField] private RectTransform CanvasRect;

		void Awake() {
			SetHandActive(false);
			SetCreatureActive(false);
		}

		private float moveT;
		private float pulseT;
		private Vector3 pulseOffset;

		public void HandToPointPulse(Vector3 position) {
			pulseT += Time.deltaTime * 6;
			// The sine divided by 4, minus 0.75, bobs the hand between 1 and 0.5 units below the
			// point. pulseT grows by 6 radians per second, which is about one bob per second.
			pulseOffset.y = Mathf.Sin(pulseT) / 4f - 0.75f;
			position += pulseOffset;

			var screenPosition = Camera.main.WorldToViewportPoint(position);
			// Viewport 0..1 is mapped to canvas units with the origin at the centre. For example,
			// viewport x 0.75 on a 1080-wide canvas gives 810 - 540 = 270.
			var anchoredPos = new Vector2(screenPosition.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f, screenPosition.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 0.5f);
			handObject.anchoredPosition = anchoredPos;

		}

		public void HandPointToFrom(Vector3 from, Vector3 to) {
			moveT += Time.deltaTime * 0.75f;
			// moveT grows by 0.75 per second. Taking it modulo 1 loops the path every 1.33
			// seconds, jumping back to the start each time.
			float t = moveT % 1;
			// Both ends are moved 0.5 units down before the lerp.
			var pos = Vector3.Lerp(from + new Vector3(0, -0.5f, 0), to + new Vector3(0, -0.5f, 0), t);
			var screenPosition = Camera.main.WorldToViewportPoint(pos);
			var anchoredPos = new Vector2(screenPosition.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f, screenPosition.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 0.5f);
			handObject.anchoredPosition = anchoredPos;
		}

		public void SetHandActive(bool active)
		{
			handObject.gameObject.SetActive(active);
			targetAlpha = active == false ? 0 : 1;
		}

		public void SetCreatureActive(bool active)
		{
			creatureObject.gameObject.SetActive(active);
		}

		void Update()
		{
			// Alpha moves 4 per second, so a full fade takes 0.25 seconds.
			handGroup.alpha = Mathf.MoveTowards(handGroup.alpha, targetAlpha, Time.deltaTime * 4);
		}
	}
}
