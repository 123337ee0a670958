/*
 * Builds the era tab bar from a hidden template, one tab per era in game data, and keeps the tabs
 * in step with the player and the selected era. Init creates items, which GetItem, OpenEpoch and
 * the update methods all walk. A player change refreshes which tabs are visible and which show a
 * no-space alert. Selecting an era moves the arrow and locks the selected tab. A click on the era
 * marked by SetNewEpochId also opens the new-era panel, once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class EpochsList : MonoBehaviour
    {
        #region Serialized

        [SerializeField] EpochListItem templateItem;

        #endregion

        #region Objects

        List<EpochListItem> items;

        #endregion

        #region Logic
        /// <summary>
        /// The era whose tab opens the new-era panel on its next click. A value of 0 means none is
        /// pending, because the click handler resets it to 0 after showing the panel.
        /// </summary>
        int newEpochId;
        #endregion

        #region Public

        /// <summary>
        /// Linear search over the tabs; returns null when no tab has that era id.
        /// </summary>
        public EpochListItem GetItem(int epochId)
        {
            foreach(var item in items)
            {
                if(item.epoch.id == epochId)
                {
                    return item;
                }
            }
            return null;
        }

        public void SetNewEpochId(int epochId)
        {
            newEpochId = epochId;
        }

        /// <summary>
        /// Invokes the tab's click, so it runs the same selection and new-era logic as a tap by the
        /// player.
        /// </summary>
        public void OpenEpoch(int epochId)
        {
            foreach (var item in items)
            {
                if (item.epoch.id == epochId)
                {
                    item.btn.onClick.Invoke();
                }
            }
        }

        public void Init()
        {
            items = new List<EpochListItem>();

            foreach (EpochData data in Core.GameData.Epochs.epochs)
            {
                EpochListItem ep = Instantiate(templateItem);
                ep.transform.SetParent(templateItem.transform.parent);
                ep.transform.localScale = Vector3.one;
                // Each new tab is placed before the earlier ones, so the last era in game data
                // appears first in the layout.
                ep.transform.SetAsFirstSibling();

                ep.epoch = data;
                ep.epochIconImage.sprite = data.EpochIcon;

                // Each listener captures this local's era id.
                int epochId = data.id;


                ep.btn.onClick.AddListener(() => 
                {
                    GameManager.gameView.SelectEpoch(epochId);
                    if(epochId == newEpochId)
                    {
                        Core.UI.newEpoch.Show(epochId);
                        newEpochId = 0;
                    }
                });


                items.Add(ep);
            }
            // The template is hidden only after all clones are made, so the clones start active.
            templateItem.gameObject.SetActive(false);
            Core.Player.OnChanged += onPlayerChanged;
            GameManager.onEpochSelected += onEpochSelected;
        }

        private void onEpochSelected()
        {
            updateEpochArrow();
        }

        private void OnEnable()
        {
            onPlayerChanged();
        }


        private void onPlayerChanged()
        {
            // Skips updates fired before player data is loaded.
            if (!Core.Player.Initialized) return;

            UpdateEpochAvailable();
            updateEpochArrow();
        }

        public void UpdateEpochAvailable()
        {
            if(Core.Player.PlanetsSave.CurrentPlanet == null)
            {
                Debug.LogWarning("Current planet is null");
                return;
            }
            foreach (EpochListItem item in items)
            {
                // A tab is shown only for eras unlocked on the current planet. The alert appears
                // when that era on the field has no room to spawn, and it stays hidden until the
                // game controller and its era lookup exist.
                item.gameObject.SetActive(Core.Player.PlanetsSave.CurrentPlanet.epochs.Contains(item.epoch.id));

                if (GameManager.gameController != null &&
                    GameManager.gameController.epochById != null)
                {
                    bool showAlert = !GameManager.gameController.epochById[item.epoch.id].EnoughSpaceForSpawn;
                    item.alertImage.gameObject.SetActive(showAlert);
                }
                else
                {
                    item.alertImage.gameObject.SetActive(false);
                }
            }
        }

        private void updateEpochArrow()
        {
            if (GameManager.gameView == null) return;

            foreach (EpochListItem item in items)
            {
                item.arrowImage.gameObject.SetActive(GameManager.gameView.selectedEpochId == item.epoch.id);
                // The selected tab cannot be clicked, so tapping it again does not re-run
                // selection or the new-era panel.
                item.btn.interactable = !(GameManager.gameView.selectedEpochId == item.epoch.id);
            }
        }
        #endregion
    }
}
