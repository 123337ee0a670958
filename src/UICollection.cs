/*
 * Builds and refreshes the collection grid, where epochs form a tree. Each creature row shows the
 * creature at one index across every epoch on the current level. After an epoch's last creature, a
 * row names the next epochs. Init creates one row per slot counted by getCollectionDepth and lays
 * them out; updateAvailable walks the same tree the same way to mark owned creatures. The two
 * walks must stay in step, because updateAvailable finds rows only by their position in items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
    public class UICollection : UIBase {
        [SerializeField]
        private CollectionListItem listItemTemplate;

        [SerializeField]
        private Button settingsBtn;

        [SerializeField]
        private Text progressField;

        /// <summary>
        /// Rows in display order, including name rows and extra rows. Init and updateAvailable both
        /// address it by the same running row index.
        /// </summary>
        private List<CollectionListItem> items;

        public override void Init() {
            base.Init();
            settingsBtn.onClick.AddListener(() => {
                Core.UI.settings.Show();
            });

            items = new List<CollectionListItem>();
            // i is the creature index inside the current level's epochs; j is the row index into
            // the slots counted by depth.
            int depth = getCollectionDepth();
            int i = 0;

            List<EpochData> epochs = new List<EpochData>();
            // The walk starts at epoch id 1 while getCollectionDepth starts at Epochs.epochs[0],
            // so the row count assumes both are the same epoch.
            epochs.Add(Core.GameData.Epochs.GetById(1));

            for (int j = 0; j < depth; j++) {
                CollectionListItem listItem = Instantiate(listItemTemplate);
                listItem.transform.SetParent(listItemTemplate.transform.parent);
                listItem.transform.localScale = Vector3.one;
                items.Add(listItem);

                // Only epochs[0] decides when the level ends, so every epoch on a level must have
                // at least as many creatures as the first.
                if (i == epochs[0].creatures.Count) {
                    // Kept to tell a branching step (more next epochs than current) from parallel
                    // epochs that each continue into one.
                    int epochsCount = epochs.Count;
                    List<EpochData> nextEpochs = new List<EpochData>();
                    List<string> nextEpochNames = new List<string>();
                    foreach (EpochData epoch in epochs) {
                        foreach (int nextEpochId in epoch.nextEpochs) {
                            EpochData nextEpoch = Core.GameData.Epochs.GetById(nextEpochId);
                            nextEpochs.Add(nextEpoch);
                            nextEpochNames.Add(nextEpoch.epochName);
                        }
                    }
                    epochs.Clear();
                    epochs = nextEpochs;
                    i = 0;

                    // A change to several epochs takes two rows: this one and an extra row
                    // carrying the names. j++ below consumes the extra slot, which
                    // getCollectionDepth counted.
                    if (nextEpochNames.Count > 1) {
                        CollectionListItem listItemEmpty = Instantiate(listItemTemplate);
                        listItemEmpty.transform.SetParent(listItemTemplate.transform.parent);
                        listItemEmpty.transform.localScale = Vector3.one;
                        items.Add(listItemEmpty);
                        
                        // One epoch branching into two gives 1 != 2, so this row draws two
                        // circles. Two parallel epochs each going on to one give 2 == 2, so this
                        // row is blanked and hidden.
                        if (epochs.Count != epochsCount) {
                            listItem.SetCircles(nextEpochNames.Count);
                        } else {
                            listItem.InitEmpty();
                            listItem.gameObject.SetActive(false);
                        }
                        listItemEmpty.SetEpochName(nextEpochNames.ToArray());
                        j++;
                    } else {
                        // A single next epoch puts its name on this row. After the last epoch the
                        // name list is empty and this row becomes the final one.
                        listItem.SetEpochName(nextEpochNames.ToArray());
                    }
                    continue; // пропускаем смену эпохи
                }

                List<int> creatures = new List<int>();
                foreach (EpochData epoch in epochs) {
                    creatures.Add(epoch.creatures[i]);
                }
                listItem.Init(creatures);
                i++;
            }

            listItemTemplate.gameObject.SetActive(false);
        }

        /// <summary>
        /// Counts rows by following only the first next epoch at each step, while width keeps how
        /// many epochs stand on the level. It adds each epoch's creatures, one name row per change,
        /// one more when the change leads to several epochs, and one final row after the last
        /// epoch. Example: a 5-creature epoch branching into two 4-creature epochs gives
        /// 5 + 1 + 1 + 4 + 1 = 12.
        /// </summary>
        int getCollectionDepth() {
            int result = 0;
            int width = 1;
            EpochData epoch = Core.GameData.Epochs.epochs[0];
            while (true) {
                result += epoch.creatures.Count;
                if (epoch.nextEpochs == null || epoch.nextEpochs.Count == 0) {
                    result++; // последняя строка (доступные эпохи) 
                    break;
                }
                result++; // строка с эпохами
                width *= epoch.nextEpochs.Count;
                if (width > 1) {
                    result++;
                }
                epoch = Core.GameData.Epochs.GetById(epoch.nextEpochs[0]);
            }

            return result;
        }

        public override void Show() {
            base.Show();

            updateAvailable();
        }

        void updateAvailable() {
            // Progress is the number of entries in the save's collection against the total number
            // of creatures in game data.
            progressField.text = string.Format(Core.Localizator.Get("collection_progress"), Core.Player.PlanetsSave.collection.Count, Core.GameData.Creatures.creatures.Length);
            int depth = getCollectionDepth();
            int i = 0;

            List<EpochData> epochs = new List<EpochData>();
            epochs.Add(Core.GameData.Epochs.GetById(1));

            for (int j = 0; j < depth; j++) {
                CollectionListItem listItem = items[j];

                if (i == epochs[0].creatures.Count) {
                    List<EpochData> nextEpochs = new List<EpochData>();
                    foreach (EpochData epoch in epochs) {
                        foreach (int nextEpochId in epoch.nextEpochs) {
                            EpochData nextEpoch = Core.GameData.Epochs.GetById(nextEpochId);
                            nextEpochs.Add(nextEpoch);
                        }
                    }
                    epochs.Clear();
                    epochs = nextEpochs;
                    i = 0;

                    // epochs.Count here equals the name count Init used, so the same extra row is
                    // skipped.
                    if (epochs.Count > 1) {
                        j++; // пропускаем пустую строчку
                    }
                    continue;
                }

                List<int> creatures = new List<int>();
                foreach (EpochData epoch in epochs) {
                    creatures.Add(epoch.creatures[i]);
                }
                List<bool> available = new List<bool>();
                for (int q = 0; q < creatures.Count; q++) {
                    available.Add(Core.Player.PlanetsSave.collection.Contains(creatures[q]));
                }
                // The second argument is true when epochs on this level hold a single creature.
                listItem.SetAvailable(available.ToArray(), epochs[0].creatures.Count == 1);
                i++;
            }
        }
    }
}
