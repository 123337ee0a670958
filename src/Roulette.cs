/*
 * Runs a horizontal strip of rewards that spins and stops on a given chest reward. Awake makes
 * eight copies of the template. PreInit fills them with random rewards in a row 300 units apart,
 * starting at minx, and stores the target and the callback. StartSpin then starts the motion.
 * Update scrolls the items left at a speed set by the current phase and moves each item that
 * leaves the left edge to the right end. Later in the spin it writes the target into the rightmost
 * item and slows down until that item rests 70 to 130 units to one side of zero. It then calls the
 * callback once and plays the highlight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class Roulette : MonoBehaviour
    {
        [SerializeField] private RouletteItem itemTemplate;
        [SerializeField] private AnimationCurve speedCurve;

        private List<RouletteItem> items;
        private RouletteItem lastItem;
        private RouletteItem targetRewardItem;

        private ChestItem targetReward;
        private System.Action callback;

        /// <summary>
        /// The eight items span from -900 to -900 + 7 × 300 = 1200 when laid out.
        /// </summary>
        private float minx = -900;
        private float maxx = 900;
        private float width = 300;

        private bool spin;
        private float spinSpeed = 4500;
        private float spinTime = 5;
        private float t;

        private float finishOffsetX;
        private float maxDist;
        private bool setGoodReward;

        private float speed;

        void Awake()
        {
            items = new List<RouletteItem>();
            for (int i = 0; i < 8; i++)
            {
                var item = GameObject.Instantiate(itemTemplate, itemTemplate.transform.parent);
                item.transform.localScale = Vector3.one;
                items.Add(item);
                item.gameObject.SetActive(false);
                item.Init(minx, maxx);
            }
            itemTemplate.gameObject.SetActive(false);
        }

        public void PreInit(ChestItem targetReward, System.Action callback)
        {
            this.callback = callback;
            targetRewardItem = null;
            this.targetReward = targetReward;
            t = 0;
            lastItem = null;
            spin = false;
            foreach (var item in items)
            {
                item.SetItem(Core.GameData.Chest.GetRandom(), true);
                if (lastItem == null)
                    item.SetX(minx);
                else item.SetX(lastItem.t.anchoredPosition.x + width);
                lastItem = item;
                item.gameObject.SetActive(true);
            }
        }

        public void StartSpin()
        {
            spin = true;
        }

        void Update()
        {
            if (!spin)
                return;
            // t goes from 0 to 1 over spinTime seconds. With 5 seconds, the strip runs at full
            // speed for the first second and slows during the next. From about 2 seconds on, the
            // target phase begins.
            t += Time.deltaTime * (1f / spinTime);
            if (t <= 0.2f)
            {
                speed = 1f;
            }
            else if (t <= 0.4f)
            {
                // Speed drops by 0.7 per second with a floor of 0.3, so over that second it falls
                // from 1 to 0.3.
                speed = Mathf.Clamp(speed - Time.deltaTime * 0.7f, 0.3f, 1);
            } else if (targetRewardItem == null)
            {
                setGoodReward = true;
                // The target goes into lastItem, the rightmost item, so it has the longest way
                // left to travel.
                targetRewardItem = lastItem;
                targetRewardItem.SetItem(targetReward, false);
                // The sign of a random value in [-1, 1] picks which side of zero the item stops
                // on.
                finishOffsetX = Random.Range(70f, 130f) * Mathf.Sign(Random.Range(-1f, 1f));
                
                // The distance at the moment of choice, used to turn later distances into a 0-1
                // fraction.
                maxDist = Mathf.Abs(targetRewardItem.t.anchoredPosition.x + finishOffsetX);
            }
            else
            {
                var pos = targetRewardItem.t.anchoredPosition;
                var dist = Mathf.Abs(pos.x + finishOffsetX);
                var remaining = Mathf.Clamp(dist / maxDist, 0, 1);
                // remaining falls from 1 to 0. The curve value is scaled by 0.3 and clamped to
                // [0.02, 0.3], so the speed never drops below 0.02 × 4500 = 90 units per second
                // and the target always arrives.
                speed = Mathf.Clamp(speedCurve.Evaluate(remaining) * 0.3f, 0.02f, 0.3f);
            }

            foreach (var item in items)
                item.SetX(item.t.anchoredPosition.x - Time.deltaTime * speed * spinSpeed);

            foreach (var item in items)
            {
                // An item that has passed minx to the left is refilled and placed 300 units right
                // of the current last item.
                if (!item.isOnScreen)
                {
                    // Only the first item refilled after the target is chosen gets
                    // GetRandomReverse. Clearing the flag keeps this to once per spin.
                    if (setGoodReward && targetRewardItem != null)
                    {
                        setGoodReward = false;
                        item.SetItem(Core.GameData.Chest.GetRandomReverse(), true);
                    }
                    else item.SetItem(Core.GameData.Chest.GetRandom(), true);
                    item.SetX(lastItem.t.anchoredPosition.x + width);
                    lastItem = item;
                }
            }

            if (targetRewardItem != null)
            {
                // The spin stops within 1 unit of the stop point. The callback is cleared after it
                // runs, so it fires only once.
                if (targetRewardItem.t.anchoredPosition.x + finishOffsetX <= 1)
                {
                    spin = false;
                    if (callback != null)
                        callback();
                    callback = null;
                    targetRewardItem.PlayChooseAnimation();
                }
            }
        }
    }
}
