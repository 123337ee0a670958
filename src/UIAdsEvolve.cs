/*
 * Offers a rewarded ad that evolves a just-merged creature into the entry that follows it in the
 * planet's collection order. Show filters requests by a count of earlier requests, by a saved
 * cooldown time and by how far the creature sits from the end of the collection. A request that
 * passes remembers the creature view and opens the panel. After the ad, onWatched evolves the view
 * only if it still holds the same creature, and it pushes the cooldown further out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class UIAdsEvolve : UIBase
    {
        #region Serialized

        [SerializeField] Image creature1Image;
        [SerializeField] Image creature2Image;
        [SerializeField] Button evolveBtn;

        #endregion

        #region Objects

        protected override void Awake()
        {
            base.Awake();
            evolveBtn.onClick.AddListener(() =>
            {
                Core.Ads.ShowRewarded(onWatched, AdsPlacement.monster_evolve, "monster_evolve");
            });
        }

        #endregion

        #region Logic

        CreatureView requestedCreatureView;
        int requestedCreatureId;
        int nextCreatureId;

        /// <summary>
        /// Stored in PlayerPrefs as UTC ticks, so the cooldown survives restarts. A missing value
        /// reads as the earliest DateTime, so it blocks nothing.
        /// </summary>
        DateTime nextEvolveBonusAvailable
        {
            get
            {
                long time = long.Parse(PlayerPrefs.GetString(BONUS, "0"));
                return new DateTime(time);
            }
            set
            {
                PlayerPrefs.SetString(BONUS, value.Ticks.ToString());
            }
        }

        const string BONUS = @"2ctynyv5vb4n572c4334";

        int evolveRequestsNumber;

        #endregion

        #region Public

        /// <summary>
        /// The creature id check stops the evolve when the remembered view now holds a different
        /// creature. A successful evolve sets a 4-hour cooldown.
        /// </summary>
        private void onWatched()
        {
            if (requestedCreatureView != null && requestedCreatureView.creatureController.creatureId == requestedCreatureId)
            {
                nextEvolveBonusAvailable = DateTime.UtcNow.AddHours(4);
                requestedCreatureView.Evolve(nextCreatureId);
            }
        }

        public void Show(int creatureId1, CreatureView creatureView)
        {
            evolveRequestsNumber++;

            // In each session the first five calls only add to the count and never open the panel.
            if (evolveRequestsNumber <= 5) return;

            if (nextEvolveBonusAvailable > DateTime.UtcNow) return;

            CreatureData data1 = Core.GameData.Creatures.Get(creatureId1);


            PlanetSave planet = Core.Player.PlanetsSave.CurrentPlanet;

            if (planet == null || data1 == null) return;


            int dif = 0;
            // Walks the collection from its end, counting the entries after creatureId1, and takes
            // the entry right after it as the evolve target. Example: collection [1,2,3,4,5] with
            // creatureId1 = 3 gives dif 2 and nextCreatureId 4.
            for (int i = planet.collection.Count - 1; i >= 0; i--)
            {
                if (creatureId1 == planet.collection[i])
                {
                    if (i < planet.collection.Count - 1) nextCreatureId = planet.collection[i + 1];
                    break;
                }
                dif++;
            }

            CreatureData data2 = Core.GameData.Creatures.Get(nextCreatureId);
            // The creature must sit 2 to 6 places from the end of the collection; the newest entry
            // gives dif 0, so it is dropped.
            if (dif < 2 || dif > 6 || data2 == null)
            {
                return;
            }


            requestedCreatureId = creatureId1;
            requestedCreatureView = creatureView;

            creature1Image.sprite = data1.CreatureSprite;
            creature2Image.sprite = data2.CreatureSprite;

            // Opening the offer starts a 1-hour cooldown even if the ad is never watched.
            nextEvolveBonusAvailable = DateTime.UtcNow.AddHours(1);


            Show();
        }



        #endregion
    }
}
