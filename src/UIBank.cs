/*
 * The bank panel offers hard currency for a rewarded ad, three timed boosters bought with
 * currency, a no-ads notice and a VIP entry. Init wires the buttons and writes the booster
 * durations and prices once. It also listens for store purchases, so the VIP block hides when VIP
 * is bought. Show resets the per-opening state and scrolls to the section that matches the UI
 * state that opened the panel. Both close buttons return the UI to the game state.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Clicker
{
    public class UIBank : UIBase
    {
        #region Serialized

        [SerializeField] Button btnClose;
        [SerializeField] Button btnBgClose;
        [SerializeField] Text hardAdsNumberField;
        [SerializeField] Button hardAdsBtn;
        [SerializeField] BoosterItemUI incomeBoosterBtn;
        [SerializeField] BoosterItemUI bubbleBoosterBtn;
        [SerializeField] BoosterItemUI discountBoosterBtn;
        [SerializeField] GameObject noAdsObject;
        [SerializeField] GameObject vipObject;
        [SerializeField] Button vipBtn;
        [SerializeField] ScrollRect scrollrect;

        #endregion

        #region Objects

        public override void Init()
        {
            base.Init();
            btnClose.onClick.AddListener(onClickClose);
            btnBgClose.onClick.AddListener(onClickClose);
            hardAdsNumberField.text = NUtils.FormatMoney(Core.GameData.AppStore.hardAdsBonusReward.value);
            hardAdsBtn.onClick.AddListener(() => 
            {
                // The ad is requested only when a video is ready. The button stays disabled until
                // onShownHardAds enables it again or the panel is shown again.
                if (Core.Ads.IsVideoReady(AdsPlacement.crystal_bank))
                {
                    hardAdsBtn.interactable = false;
                    Core.Ads.ShowRewarded(onShownHardAds, AdsPlacement.crystal_bank, string.Empty);
                }
            });

            incomeBoosterBtn.btn.onClick.AddListener(() => { onClickBooster(BoosterType.Income); });
            bubbleBoosterBtn.btn.onClick.AddListener(() => { onClickBooster(BoosterType.BubbleTime); });
            discountBoosterBtn.btn.onClick.AddListener(() => { onClickBooster(BoosterType.CreaturesDiscount); });

            // Durations are shown in whole hours by integer division, so 5400 seconds shows as 1h.
            incomeBoosterBtn.durationField.text = string.Format("{0}h", Core.GameData.AppStore.GetBooster(BoosterType.Income).durationSeconds / 60 / 60);
            bubbleBoosterBtn.durationField.text = string.Format("{0}h", Core.GameData.AppStore.GetBooster(BoosterType.BubbleTime).durationSeconds / 60 / 60);
            discountBoosterBtn.durationField.text = string.Format("{0}h", Core.GameData.AppStore.GetBooster(BoosterType.CreaturesDiscount).durationSeconds / 60 / 60);

            incomeBoosterBtn.priceField.text = Core.GameData.AppStore.GetBooster(BoosterType.Income).price.priceValue.ToString();
            bubbleBoosterBtn.priceField.text = Core.GameData.AppStore.GetBooster(BoosterType.BubbleTime).price.priceValue.ToString();
            discountBoosterBtn.priceField.text = Core.GameData.AppStore.GetBooster(BoosterType.CreaturesDiscount).price.priceValue.ToString();

            vipBtn.onClick.AddListener(() =>
            {
                Core.UI.vip.Show();
            });

            Core.Store.onPurchased += onProductPurchased;
        }

        private void onProductPurchased(AppStoreProduct product)
        {
            if(product.id == "vip")
            {
                vipObject.SetActive(false);
            }
        }

        /// <summary>
        /// Booster time is added only if SpendMoney reports success. Any failure is reported as a
        /// lack of hard currency.
        /// </summary>
        private void onClickBooster(BoosterType type)
        {
            BoosterData data = Core.GameData.AppStore.GetBooster(type);
            bool success = Core.Player.SpendMoney(data.price, GameCategory.booster, GameScreen.boosters, data.boosterType.ToString());
            if(success)
            {
                Core.Analytics.SendBoosterEvent(type);
                Core.Boosters.AddBoosterTime(type, data.durationSeconds);
            }
            else
            {
                Core.UI.notEnoughHardMoney.Show();
            }
        }

        #endregion

        #region Logic

        #endregion

        #region Public

        public override void Show()
        {
            base.Show();
            hardAdsBtn.interactable = true;
            // The no-ads notice shows only while the player's NoAds value is 0.
            noAdsObject.SetActive(Core.Player.NoAds == 0);
            // The VIP block is only ever hidden here and by a VIP purchase; nothing in this class
            // shows it again.
            if (Core.Store.VipActive) vipObject.SetActive(false);
            // The scroll position depends on the state set before Show: BankSoft scrolls to the
            // bottom (0), BankHard to 0.59, and any other state to the top (1). The creature shop
            // sets BankSoft when the player lacks soft money.
            switch (Core.UI.state)
            {
                case UIState.BankHard:
                    scrollrect.verticalNormalizedPosition = 0.59f;
                    break;
                case UIState.BankSoft:
                    scrollrect.verticalNormalizedPosition = 0f;
                    break;
                default:
                    scrollrect.verticalNormalizedPosition = 1f;
                    break;
            }
        }

        void onShownHardAds()
        {
            // Grants the configured ad reward through its own Take call, then lets the player
            // watch another ad.
            Core.GameData.AppStore.hardAdsBonusReward.Take("hard_from_ads", false);
            hardAdsBtn.interactable = true;
        }

        void onClickClose()
        {
            Core.UI.SetState(UIState.Game);
        }
        #endregion
    }

    /// <summary>
    /// Inspector group for one booster entry; UIBank.Init fills its text fields and hooks its
    /// button.
    /// </summary>
    [Serializable]
    public class BoosterItemUI
    {
        public Button btn;
        public Text priceField;
        public Text durationField;
    }
}
