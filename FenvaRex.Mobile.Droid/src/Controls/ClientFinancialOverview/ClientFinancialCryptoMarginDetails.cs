/*
 * Shows crypto margin details, a variant of the default margin details base. It swaps in its own
 * layout and extends each setup hook to find, bind, label and style extra crypto rows after the
 * base version handles the shared rows. The crypto value and profit-and-loss rows bind to the view
 * model, and a disclaimer view receives the same view model directly. It also shows an explanatory
 * paragraph and colours an FX separator.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview.Base;
using FenvaRex.Mobile.Droid.Controls.Crypto;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview
{
    [Register("fenvarex.mobile.droid.controls.ClientFinancialCryptoMarginDetails")]
    public class ClientFinancialCryptoMarginDetails : ClientFinancialDefaultMarginDetailsBase
    {
        private CryptoDisclaimerView _cryptoDisclaimerView;
        private CiTextView _cryptoBalanceHeaderLabel, _cryptoValueTitleTextView, _cryptoValueTextView, _cryptoPnlTitleTextView, _cryptoPnlTextView, _cryptoExplanatoryParagraphTextView;
        private View _fxSeparator;

        public ClientFinancialCryptoMarginDetails(Context context) : base(context)
        {
        }

        protected ClientFinancialCryptoMarginDetails(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Supplies the crypto layout, since the crypto views looked up in InitFields exist only
        /// there.
        /// </summary>
        protected override void AttachBindingContextOrDesignMode(Context context)
        {
            this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.ClientFinancialCryptoMarginDetailsView);
        }

        protected override void InitFields()
        {
            // Base fields come first, so shared rows such as ProfitAndLossLabel are in place
            // before the crypto lookups.
            base.InitFields();

            _cryptoDisclaimerView = FindViewById<CryptoDisclaimerView>(Resource.Id.cfoMarginDetailsCryptoDisclaimerView);
            _cryptoBalanceHeaderLabel = FindViewById<CiTextView>(Resource.Id.cryptoBalanceTitleTextView);
            _cryptoValueTitleTextView = FindViewById<CiTextView>(Resource.Id.cryptoValueTitleTextView);
            _cryptoValueTextView = FindViewById<CiTextView>(Resource.Id.cryptoValueTextView);
            _cryptoPnlTitleTextView = FindViewById<CiTextView>(Resource.Id.cryptoPnlTitleTextView);
            _cryptoPnlTextView = FindViewById<CiTextView>(Resource.Id.cryptoPnlTextView);
            _cryptoExplanatoryParagraphTextView = FindViewById<CiTextView>(Resource.Id.cryptoExplanatoryParagraphTextView);
            _fxSeparator = FindViewById(Resource.Id.cryptoMarginDetailsFxSeparatorView);
        }

        protected override void ApplyBindings()
        {
            base.ApplyBindings();
            
            // Shown by the text bindings when a source path such as Margin.CryptoValue cannot be
            // resolved.
            var fallback = LocalizationProviderLocator.LocalizationProvider["AwaitingData"];
            var set = this.CreateBindingSet<ClientFinancialCryptoMarginDetails, ClientFinancialOverviewViewModel>();
            set.Bind(_cryptoValueTextView).To(vm => vm.Margin.CryptoValue.FormattedWithShortCurrencySymbol).WithFallback(fallback);
            set.Bind(_cryptoPnlTextView).To(vm => vm.CryptoProfitAndLossFormattedValue).WithFallback(fallback);
            // State comes from CryptoPnl.Value through the converter, while the text comes from
            // CryptoProfitAndLossFormattedValue, so the two read different properties.
            set.Bind(_cryptoPnlTextView).For(l => l.State).To(vm => vm.Margin.CryptoPnl.Value).WithConversion<DecimalToProfitAndLossStateConverter>();
            // This is a plain assignment, not a binding. The disclaimer view gets whatever
            // DataContext holds when this method runs and sees later changes only if the method
            // runs again.
            _cryptoDisclaimerView.DataContext = DataContext;
            set.Apply();
        }

        protected override void SetTexts()
        {
            base.SetTexts();
            // The paragraph is made visible unconditionally, even when the disclaimer text below
            // turns out null.
            _cryptoExplanatoryParagraphTextView.Visibility = ViewStates.Visible;
            var localizationProvider = LocalizationProviderLocator.LocalizationProvider;
            // DataContext must be non-null here, while a missing ZeroHashDisclaimer only leaves
            // the text null.
            _cryptoExplanatoryParagraphTextView.Text = DataContext.ZeroHashDisclaimer?.BottomDisclaimer;
            // Relabels the base class's profit-and-loss row with the FX PnL text, separating it
            // from the crypto PnL row.
            ProfitAndLossLabel.Text = localizationProvider["ClientFinancialOverviewFXPnl"];
            _cryptoBalanceHeaderLabel.Text = localizationProvider["ClientFinancialOverviewCryptoBalanceTitle"];
            _cryptoPnlTitleTextView.Text = localizationProvider["ClientFinancialOverviewOptionTypeCryptoPnl"];
            _cryptoValueTitleTextView.Text = localizationProvider["ClientFinancialOverviewOptionTypeCryptoValue"];
        }

        protected override void SetStyles()
        {
            base.SetStyles();
            // Runs after the base styles and sets the separator colour from the named colour key.
            _fxSeparator.SetBackgroundColor("cfoSummarySeparatorColor");
        }
    }
}
