/*
 * Lists one shop entry per creature in game data, cloned once in Init from a template. On each
 * refresh, only creatures the current planet reports as available for purchase stay visible. Of
 * those, only the last visible entry in list order gets its ad button. Show refreshes visibility
 * first, then updates data only on entries still active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Clicker {
    public class UICreatures : UIBase {
        [SerializeField]
        private CreaturesBankItem itemTemplate;

        private List<CreaturesBankItem> items;
        /// <summary>
        /// Keyed by creature id. Add throws if game data lists the same id twice.
        /// </summary>
        private Dictionary<int, CreaturesBankItem> itemsByCreature;

        public override void Init() {
            base.Init();
            items = new List<CreaturesBankItem>();
            itemsByCreature = new Dictionary<int, CreaturesBankItem>();
            foreach (var creature in Core.GameData.Creatures.creatures) {
                CreaturesBankItem item = Instantiate(itemTemplate);
                item.transform.SetParent(itemTemplate.transform.parent);
                item.transform.localScale = Vector3.one;
                item.Init(creature.id);
                items.Add(item);
                itemsByCreature.Add(creature.id, item);
            }
            // The template is hidden after cloning so it never shows as an entry itself.
            itemTemplate.gameObject.SetActive(false);
        }
        
        public override void Show() {
            base.Show();
            UpdateButtons();
            foreach (var item in items) {
                if (item.gameObject.activeInHierarchy) {
                    item.updateData();
                }
            }
        }

        public void UpdateButtons() {
            // With no current planet, entries keep their previous visibility and ad buttons.
            if (Core.Player.PlanetsSave.CurrentPlanet == null) return;
            
            foreach (var item in items) {
                // Every ad button is cleared first so that only the entry chosen below ends up
                // with one.
                item.gameObject.SetActive(false);
                item.SetAdsButtonActive(false);
            }

            List<int> availableForPurchase = Core.Player.PlanetsSave.CurrentPlanet.GetAvailableForPurchaseCreatures();

            foreach (var item in items) {
                int creatureId = item.creatureData.id;
                
                bool enough = availableForPurchase.Contains(creatureId);
                item.gameObject.SetActive(enough);
            }
            
            // Walks backwards to find the last visible entry. activeInHierarchy is false for every
            // entry while the panel itself is inactive, and then no ad button is turned on.
            for (int i = items.Count - 1; i >= 0; i--) {
                if (items[i].gameObject.activeInHierarchy) {
                    items[i].SetAdsButtonActive(true);
                    break;
                }
            }
        }
    }
}
