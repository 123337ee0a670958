/*
 * Flies a creature's sprite from its place in the world to the icon of its era tab, sizing it by a
 * curve, and hides it on arrival. Show converts both endpoints into coordinates whose origin is
 * the canvas centre, and Update writes them to moveObject.anchoredPosition.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class LastMonsterAnimation : MonoBehaviour
    {
        #region Serialized

        [SerializeField] RectTransform moveObject;
        [SerializeField] Image monsterImage;
        [SerializeField] RectTransform CanvasRect;
        [SerializeField] AnimationCurve scaleCurve;

        #endregion

        #region Objects

        private void Awake()
        {
            monsterImage.gameObject.SetActive(false);
        }
        #endregion

        #region Logic
        Vector3 to;
        Vector3 from;
        bool move;
        float moveT;
        #endregion

        #region Public

        public void Show(int creatureId, Vector3 worldPosition)
        {
            Canvas canvas = GetComponentInParent<Canvas>();
            EpochData epochData = Core.GameData.Epochs.GetByCreatureId(creatureId);
            to = Core.UI.game.epochsList.GetItem(epochData.id).epochIconImage.transform.position;
            // Dividing by the canvas scale factor and subtracting half the canvas size makes the
            // tab position centre-relative. Example: with a factor of 2 and a canvas 1080 wide,
            // screen x 1000 becomes 500 - 540 = -40.
            to = new Vector3(to.x / canvas.scaleFactor - CanvasRect.sizeDelta.x*0.5f, to.y / canvas.scaleFactor - CanvasRect.sizeDelta.y*0.5f, 0);
            var viewportPosition = Camera.main.WorldToViewportPoint(worldPosition);
            // Viewport coordinates run from 0 to 1, so multiplying by the canvas size and
            // subtracting half of it gives the same centre-relative space; viewport x 0.5 maps to
            // 0.
            from = new Vector2(viewportPosition.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x*0.5f, 
                viewportPosition.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y*0.5f);
            moveT = 0;
            move = true;
            monsterImage.sprite = Core.GameData.Creatures.Get(creatureId).CreatureSprite;
            monsterImage.gameObject.SetActive(true);
        }

        private void Update()
        {
            if (move)
            {
                // At 1.25 per second the flight lasts 0.8 seconds, with both the position and the
                // curve driven by the same t.
                moveT += Time.deltaTime * 1.25f;
                var pos = Vector3.Lerp(from, to, moveT);
                moveObject.anchoredPosition = pos;
                moveObject.localScale = Vector3.one * scaleCurve.Evaluate(moveT);
                if(moveT >= 1)
                {
                    move = false;
                    monsterImage.gameObject.SetActive(false);
                }
            }
        }
        #endregion
    }
}
