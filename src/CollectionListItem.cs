/*
 * Fills one row of the creature collection view, where each slot is a button with an icon, a
 * connector line and two text fields. Init binds the slots to creatures, InitEmpty hides every
 * slot, and SetAvailable, SetCircles and SetEpochName switch the same slots between display modes.
 * SetAvailable swaps only visibility and an override sprite, so the base icon must already have
 * been set by Init. Row height and spacing go through the shared LayoutElement and
 * HorizontalLayoutGroup, so a row of two spreads wider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Clicker
{
    public class CollectionListItem : MonoBehaviour
    {
        #region Serialized

        /// <summary>
        /// Init fills slots up to creatures.Count and hides the buttons of the rest.
        /// </summary>
        [SerializeField] CollectionSingleItem[] innerItems;
        [SerializeField] GameObject circle2;
        [SerializeField] GameObject circle4;
        [SerializeField] HorizontalLayoutGroup layout;
        [SerializeField] LayoutElement lElement;
        #endregion

        #region Logic

        /// <summary>
        /// Reused as scratch for each creature looked up in Init, so only the last one looked up
        /// remains here.
        /// </summary>
        CreatureData creatureData;

        #endregion

        #region Public

        /// <summary>
        /// Sets the sprite and localized name for the first creatures.Count slots, and ignores ids
        /// beyond innerItems.Length. Height is fixed at 300; a row of two creatures gets spacing
        /// 220 so the pair sits apart, and any other count gets 0.
        /// </summary>
        public void Init(List<int> creatures)
        {
            for(int i = 0; i < innerItems.Length; i++)
            {
                if(i < creatures.Count)
                {
                    creatureData = Core.GameData.Creatures.Get(creatures[i]);
                    innerItems[i].iconImage.sprite = creatureData.CreatureSprite;
                    innerItems[i].creatureNameField.text = Core.Localizator.Get(creatureData.creatureName);
                    innerItems[i].btn.onClick.AddListener(() =>
                    {
                    });
                }
                else
                {
                    innerItems[i].btn.gameObject.SetActive(false);
                }
            }
            lElement.preferredHeight = 300;
            layout.spacing = creatures.Count == 2 ? 220 : 0;
        }

        public void InitEmpty()
        {
            foreach(CollectionSingleItem item in innerItems)
            {
                item.btn.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// available must not be longer than innerItems, because it indexes slots directly. An
        /// unavailable slot keeps its sprite but shows the question-mark override and hides its
        /// name; a null override brings back the sprite Init set. isLast hides every connector
        /// line, so the final row has no trailing line.
        /// </summary>
        public void SetAvailable(bool[] available, bool isLast)
        {
            for (int i = 0; i < available.Length; i++)
            {
                innerItems[i].iconImage.gameObject.SetActive(true);
                innerItems[i].epochNameField.gameObject.SetActive(false);
                innerItems[i].creatureNameField.gameObject.SetActive(available[i]);
                innerItems[i].iconImage.overrideSprite = available[i] ? null : Core.GameSettings.Icons.QuestionMark;
                innerItems[i].lineImage.gameObject.SetActive(!isLast);
            }
            circle2.SetActive(false);
            circle4.SetActive(false);
        }

        /// <summary>
        /// Turns the row into a marker: every slot button is hidden, and only the circle matching 2
        /// or 4 is shown. Any other count shows neither circle.
        /// </summary>
        public void SetCircles(int circles)
        {
            for (int i = 0; i < innerItems.Length; i++)
            {
                innerItems[i].btn.gameObject.SetActive(false);
            }
            circle2.SetActive(circles == 2);
            circle4.SetActive(circles == 4);
            lElement.preferredHeight = 200;
        }

        /// <summary>
        /// The first loop shows one button per name and hides the rest. The second loop swaps the
        /// icon and creature name for the era name text, so names must not outnumber innerItems. As
        /// in Init, two names get spacing 220.
        /// </summary>
        public void SetEpochName(string[] names)
        {
            int i = 0;
            foreach (CollectionSingleItem item in innerItems)
            {
                item.btn.gameObject.SetActive(i < names.Length);
                i++;
            }
            for (i = 0; i < names.Length; i++)
            {
                innerItems[i].iconImage.gameObject.SetActive(false);
                innerItems[i].epochNameField.gameObject.SetActive(true);
                innerItems[i].creatureNameField.gameObject.SetActive(false);
                innerItems[i].epochNameField.text = Core.Localizator.Get(names[i]);
            }
            circle2.SetActive(false);
            circle4.SetActive(false);
            lElement.preferredHeight = 200;
            layout.spacing = names.Length == 2 ? 220 : 0;
        }

        #endregion
    }

    [Serializable]
    public class CollectionSingleItem
    {
        public Button btn;
        public Image iconImage;
        public Image lineImage;
        public Text epochNameField;
        public Text creatureNameField;
    }
}
