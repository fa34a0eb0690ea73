/*
 * Fills a mini trade ticket confirmation row for a trade that was fully closed, using a
 * FullyOrPartialClosedTradeInfoPO. Colours and margins are set in the constructor from the theme
 * and the MiniFullyClosed confirmation scheme, before any data exists. Once a DataContext arrives,
 * the delayed action first writes the localized fixed labels. It then binds the order id, market
 * name, details text and realised profit and loss. These bindings are not OneTime, so they follow
 * later changes on the item.
 */
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.MiniTradeTicket
{
    public class FullyClosedMiniTradeConfirmationViewHolder : MvxRecyclerViewHolder
    {
        private TextView _tradeCloseConfirmationLabel;
        private TextView _orderIdLabel;
        private TextView _orderIdValue;
        private TextView _marketNameValue;
        private CiTextView _detailsLabel;
        private TextView _pnLLabel;
        private TextView _pnLValue;
        /// <summary>
        /// Container around the PnL label and value. It only receives margins; its visibility is
        /// not bound.
        /// </summary>
        private View _pnlContainer;

        public FullyClosedMiniTradeConfirmationViewHolder(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            PrepareFields(itemView);
            StyleViews();
            // SetupTexts needs the DataContext's LocalizationProvider, so it runs inside the
            // delayed action rather than directly in the constructor.
            this.DelayBind(() =>
            {
                SetupTexts();
                Bind();
            });
        }

        private void PrepareFields(View itemView)
        {
            _tradeCloseConfirmationLabel = itemView.FindViewById<TextView>(Resource.Id.tradeCloseConfirmationLabel);
            _orderIdLabel = itemView.FindViewById<TextView>(Resource.Id.orderIdLabel);
            _orderIdValue = itemView.FindViewById<TextView>(Resource.Id.orderIdValue);
            _marketNameValue = itemView.FindViewById<TextView>(Resource.Id.marketNameValue);
            _detailsLabel = itemView.FindViewById<CiTextView>(Resource.Id.detailsLabel);
            _pnLLabel = itemView.FindViewById<TextView>(Resource.Id.pnlLabel);
            _pnLValue = itemView.FindViewById<TextView>(Resource.Id.pnlValue);
            _pnlContainer = itemView.FindViewById<View>(Resource.Id.pnlContainer);
        }

        private void StyleViews()
        {
            _tradeCloseConfirmationLabel.SetTextColor("tradeConfirmationTitleForegroundColor");
            _orderIdLabel.SetTextColor("tradeConfirmationTitleForegroundColor");
            _orderIdValue.SetTextColor("tradeConfirmationTitleForegroundColor");
            _marketNameValue.SetTextColor("inputValueTextColor");
            // This is only the PnL value's starting colour; the TextColor binding in Bind sets it
            // again from the PnL value.
            _pnLValue.SetTextColor("simpleTextLabelForegroundColor");

            // Margins come from the MiniFullyClosed entry of the confirmation scheme. The PnL
            // container gets both a top and a bottom margin, so the spacing below the PnL row is
            // set here as well.
            var fullyClosedScheme = Schemes.TradeOrderConfirmation[TradeOrderConfirmationStyle.MiniFullyClosed];
            SetTopMargin(_tradeCloseConfirmationLabel, fullyClosedScheme.TopMargin);
            SetTopMargin(_marketNameValue, fullyClosedScheme.MarketToTradeIdMargin);
            SetTopMargin(_detailsLabel, fullyClosedScheme.InfoToMarketNameMargin);
            SetTopMargin(_pnlContainer, fullyClosedScheme.InfoBottomMargin);
            SetBottomMargin(_pnlContainer, fullyClosedScheme.PnlBottomMargin);
        }

        private void SetupTexts()
        {
            // If the DataContext is not a POBase, the labels keep the text from the layout.
            if (DataContext is POBase poBase)
            {
                var localizationProvider = poBase.LocalizationProvider;
                _tradeCloseConfirmationLabel.Text = localizationProvider["CloseConfirmationViewModelTitle"];
                _orderIdLabel.Text = localizationProvider["OrderId"];
                _tradeCloseConfirmationLabel.Text = localizationProvider["CloseConfirmationViewModelTitle"];
                _pnLLabel.Text = localizationProvider["RealisedPnL"];
            }
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<FullyClosedMiniTradeConfirmationViewHolder, FullyOrPartialClosedTradeInfoPO> set =
                this.CreateBindingSet<FullyClosedMiniTradeConfirmationViewHolder, FullyOrPartialClosedTradeInfoPO>();
            set.Bind(_orderIdValue).For(v => v.Text).To(po => po.DisplayOrderId);
            set.Bind(_marketNameValue).For(v => v.Text).To(po => po.MarketName);
            // The whole PO is passed to the converter, which builds the formatted details text
            // from it.
            set.Bind(_detailsLabel).For(v => v.FormattedText).To(po => po)
               .WithConversion<MiniTradeConfirmationFullyOrPartialClosedDetailsToFormattedTextConverter>();
            // The label and the value share ShowPnL, so they are shown or hidden together.
            set.Bind(_pnLLabel).For(v => v.Visibility).To(po => po.ShowPnL).WithConversion<MvxVisibilityValueConverter>();
            set.Bind(_pnLValue).For(v => v.Text).To(po => po.ProfitAndLoss.FormattedWithCurrencySymbol);
            set.Bind(_pnLValue).For(v => v.Visibility).To(po => po.ShowPnL).WithConversion<MvxVisibilityValueConverter>();
            // TextColor is bound by property name. It uses the converter registered under
            // PlatformColorConverterBase<ProfitAndLossStateManager>.Name and takes the raw PnL
            // value as input.
            set.Bind(_pnLValue).For("TextColor").To(vm => vm.ProfitAndLoss.Value).WithConversion(PlatformColorConverterBase<ProfitAndLossStateManager>.Name);
            set.Apply();
        }

        /// <summary>
        /// The value is treated as dp and converted with DpToPixels. The view's LayoutParameters
        /// must be ConstraintLayout.LayoutParams, or the cast throws. Assigning them back makes the
        /// view pick up the new margin.
        /// </summary>
        private static void SetTopMargin(View view, int marginInPx)
        {
            var layoutParams = (ConstraintLayout.LayoutParams)view.LayoutParameters;
            layoutParams.TopMargin = marginInPx.DpToPixels();
            view.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Works like SetTopMargin but sets the bottom margin, and has the same ConstraintLayout
        /// precondition.
        /// </summary>
        private static void SetBottomMargin(View view, int marginInPx)
        {
            var layoutParams = (ConstraintLayout.LayoutParams)view.LayoutParameters;
            layoutParams.BottomMargin = marginInPx.DpToPixels();
            view.LayoutParameters = layoutParams;
        }
    }
}
