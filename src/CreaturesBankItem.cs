/*
 * One row of the creature shop shows a creature's name, icon, purchase count, income rate and
 * current soft and hard prices. It buys a copy with either currency or with a rewarded ad. Init
 * binds the row to a creature and updateData refreshes the numbers; the click handlers from Awake
 * read creatureData when clicked, so Init must run before any click. A paid purchase places the
 * creature on the field first and charges only if placement worked. Ad purchases are counted in a
 * static field, so the per-session limit is shared by every row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
    public class CreaturesBankItem : MonoBehaviour
    {
        #region Serialized

        [SerializeField] Button softBtn;
        [SerializeField] Button hardBtn;
        [SerializeField] Button adsBtn;

        [SerializeField] Text softPriceField;
        [SerializeField] Text hardPriceField;
        [SerializeField] Text nameField;
        [SerializeField] Text softSpeedField;
        [SerializeField] Text purchasesNumberField;
        [SerializeField] Image iconImage;

        [SerializeField] PurchaseButtonDisabler buttonDisabler;
        #endregion

        #region Objects

        void Awake()
        {
            // Prices are fetched at click time rather than taken from the text, so they include
            // purchases made since the last refresh.
            softBtn.onClick.AddListener(() =>
            {
                Price price = Core.Player.PlanetsSave.CurrentPlanet.GetCreatureSoftPriceWithMultiplier(creatureData.id);
                tryToBuy(price);
            });
            hardBtn.onClick.AddListener(() =>
            {
                Price price = Core.Player.PlanetsSave.CurrentPlanet.GetCreatureHardPriceWithMultiplier(creatureData.id);
                tryToBuy(price);
            });
            adsBtn.onClick.AddListener(() =>
            {
                // Disabled until the ad callback runs, so repeated taps cannot start a second ad
                // request; OnEnable enables it again whenever the row is re-enabled.
                adsBtn.interactable = false;
                Core.Ads.ShowRewarded(onAdsShown, AdsPlacement.monster, creatureData.creatureName);
            });
        }

        #endregion

        #region Logic

        /// <summary>
        /// Static, so it counts ad purchases across every row rather than per creature; nothing in
        /// this class resets it.
        /// </summary>
        static int adsPurchases;
        public CreatureData creatureData;

        #endregion

        #region Public
        public void Init(int creatureId)
        {
            creatureData = Core.GameData.Creatures.Get(creatureId);
            nameField.text = Core.Localizator.Get(creatureData.creatureName);
            iconImage.sprite = creatureData.CreatureSprite;
        }

        /// <summary>
        /// Does nothing before Init. The count shown is soft plus hard purchases, and only the soft
        /// price is handed to the button disabler.
        /// </summary>
        public void updateData()
        {
            if(creatureData == null)
            {
                return;
            }
            int purchases = Core.Player.PlanetsSave.CurrentPlanet.GetCreaturePurchasesSoft(creatureData.id) +
                Core.Player.PlanetsSave.CurrentPlanet.GetCreaturePurchasesHard(creatureData.id);
            purchasesNumberField.text = string.Format(Core.Localizator.Get("monster_purchases_number"), purchases);
            softSpeedField.text = string.Format(Core.Localizator.Get("monster_soft_speed"), NUtils.FormatMoney(creatureData.GetSoftPerSecond()));
            Price price = Core.Player.PlanetsSave.CurrentPlanet.GetCreatureSoftPriceWithMultiplier(creatureData.id);
            Price priceHard = Core.Player.PlanetsSave.CurrentPlanet.GetCreatureHardPriceWithMultiplier(creatureData.id);
            softPriceField.text = NUtils.FormatMoney(price.priceValue);
            hardPriceField.text = NUtils.FormatMoney(priceHard.priceValue);
            buttonDisabler.SetPrice(price);
        }

        private void OnEnable()
        {
            adsBtn.interactable = true;
        }
        /// <summary>
        /// Adds the creature without spending money or recording a purchase, so the prices stay as
        /// they were. A full field opens the no-space panel and the ad is not counted; else it
        /// re-checks the ad button so that it hides once the session limit is reached.
        /// </summary>
        private void onAdsShown()
        {
            adsBtn.interactable = true;
            if (!GameManager.gameController.AddCreatureRandomPosition(creatureData.id))
            {
                Core.UI.noSpace.Show(Core.GameData.Epochs.GetByCreatureId(creatureData.id).id);
                return;
            }
            adsPurchases++;
            SetAdsButtonActive(true);
            Core.Audio.PlayUI(AudioManager.UISoundType.Upgrade);
        }
        /// <summary>
        /// Example: with a limit of 3, after the third ad purchase adsPurchases is 3, so the button
        /// hides even when active is true.
        /// </summary>
        public void SetAdsButtonActive(bool active)
        {
            adsBtn.gameObject.SetActive(active && adsPurchases < Core.GameData.Gameplay.adsCreaturePurchasesPerSession);
        }
        /// <summary>
        /// Money is spent only after AddCreatureRandomPosition reports that the creature was
        /// placed. A full field therefore costs nothing and opens the no-space panel for the
        /// creature's era. When money is short, a hard price opens the hard-currency prompt and a
        /// soft price switches the UI to the soft section of the bank.
        /// </summary>
        private void tryToBuy(Price price)
        {
            bool enoughMoney = Core.Player.EnoughMoney(price);
            if (enoughMoney)
            {
                bool added = GameManager.gameController.AddCreatureRandomPosition(creatureData.id);
                if (added)
                {
                    Core.Audio.PlayUI(AudioManager.UISoundType.CreaturePurchase);
                    Core.Player.SpendMoney(price, GameCategory.monster, GameScreen.monsters, creatureData.creatureName);
                    // The flag records which currency was used, and that feeds the separate soft
                    // and hard purchase counts that updateData adds together.
                    Core.Player.PlanetsSave.CurrentPlanet.AddCreaturePurchase(creatureData.id, price.priceType == MoneyType.Soft);
                    updateData();

                    Core.Analytics.SendMonsterEvent(price.priceType, price.priceValue, creatureData.creatureName, Core.Player.PlanetsSave.currentPlanetId.ToString(), creatureData.creatureRank);
                }
                else
                {
                    int epochId = Core.GameData.Epochs.GetByCreatureId(creatureData.id).id;
                    Core.UI.noSpace.Show(epochId);
                }
            }
            else if(price.priceType == MoneyType.Hard)
            {
                Core.UI.notEnoughHardMoney.Show();
            }
            else if (price.priceType == MoneyType.Soft)
            {
                Core.UI.SetState(UIState.BankSoft);
            }
        }
        #endregion
    }
}
