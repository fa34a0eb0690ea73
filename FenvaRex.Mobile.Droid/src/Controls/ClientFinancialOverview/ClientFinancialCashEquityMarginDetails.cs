/*
 * Shows a cash-equity account summary. The Context constructor inflates the layout and looks up
 * its text views. After that, each DataContext assignment made while a binding context exists
 * binds six value rows to the view model's Margin figures and fills the labels from localized
 * strings. Bindings and label texts are rebuilt on every such assignment. When BindingContext is
 * still null, the assignment only stores the value.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview
{
    /// <summary>
    /// Register gives the Java class name that Android layouts and the runtime use for this view.
    /// </summary>
    [Register("fenvarex.mobile.droid.controls.ClientFinancialCashEquityMarginDetails")]
    public class ClientFinancialCashEquityMarginDetails : ClientFinancialMarginDetails
    {
        /// <summary>
        /// Backing store for DataContext, so the assigned model is kept even before a binding
        /// context exists.
        /// </summary>
        private IClientFinancialOverviewViewModel _dataContext;
        private CiTextView _profitAndLossLabel, _profitAndLossValue, _accountValueLabel, _accountValue, _availableToTradeLabel, _availableToTradeValue, _cashBalanceLabel, _cashBalanceValue, _unsettledCashLabel, _unsettledCashValue, _totalMarketLabel, _totalMarketValue, _disclaimerLabel;

        public ClientFinancialCashEquityMarginDetails(Context context) : base(context)
        {
            Initialize(context);
        }

        /// <summary>
        /// The Xamarin.Android runtime uses this constructor to wrap an existing Java instance. It
        /// skips Initialize, so the view fields stay unset on this path.
        /// </summary>
        protected ClientFinancialCashEquityMarginDetails(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Overrides the base auto-property with its own storage, and this is the one the
        /// DataContext setter checks.
        /// </summary>
        public override IMvxBindingContext BindingContext { get; set; }
        public override IClientFinancialOverviewViewModel DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                // With no binding context there is nothing to bind into, so the model is only
                // remembered. A later DataContext assignment is needed to bind it.
                if (BindingContext == null) return;
                BindingContext.DataContext = value;
                ApplyBindings();
            }
        }

        private void Initialize(Context context)
        {
            // The layout must be inflated before InitFields, since FindViewById only finds
            // children that already exist.
            this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.ClientFinancialCashEquityMarginDetailsView);
            InitFields();
        }

        private void InitFields()
        {
            _accountValueLabel = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsAccountValueLabel);
            _accountValue = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsAccountValue);
            _profitAndLossLabel = FindViewById<CiTextView>(Resource.Id.cfoCashPnlLabel);
            _profitAndLossValue = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsCashPnlValue);
            _availableToTradeLabel = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsAvailableToTradeLabel);
            _availableToTradeValue = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsAvailableToTradeValue);
            _cashBalanceLabel = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsCashBalanceLabel);
            _cashBalanceValue = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsCashBalanceValue);
            _unsettledCashLabel = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsTotalMarginRequirementLabel);
            _unsettledCashValue = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsTotalMarginRequirementValue);
            _totalMarketLabel = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsMarketValueLabel);
            _totalMarketValue = FindViewById<CiTextView>(Resource.Id.cfoMarginDetailsMarketValueValue);
            _disclaimerLabel = FindViewById<CiTextView>(Resource.Id.cfoCashEquityDisclaimerLabel);
        }

        private void ApplyBindings()
        {
            var localizationProvider = LocalizationProviderLocator.LocalizationProvider;
            // Localized placeholder that each text binding below shows when its source path cannot
            // be resolved, for example while Margin or one of its amounts is null.
            var fallback = localizationProvider["AwaitingData"];
            // The binding expressions target the concrete view-model type even though DataContext
            // is typed to the interface. Paths are resolved at runtime against whatever object was
            // assigned.
            var set = this.CreateBindingSet<ClientFinancialCashEquityMarginDetails, ClientFinancialOverviewViewModel>();
            set.Bind(_accountValue).To(vm => vm.Margin.NetEquity.FormattedWithShortCurrencySymbol).WithFallback(fallback);
            // A second binding on the same view makes the account value's text style follow
            // NetEquity through the converter. It falls back to ShortSecondaryBoldOnSurface when
            // the source cannot be evaluated.
            set.Bind(_accountValue).For(v => v.LabelStyle).To(vm => vm.Margin.NetEquity).WithConversion<MoneyToClientFinancialOverviewLabelStyleConverter>().WithFallback(LabelStyle.ShortSecondaryBoldOnSurface);
            set.Bind(_profitAndLossValue).To(vm => vm.ProfitAndLossFormattedValue)
                .WithFallback(fallback);
            // Sets the profit-and-loss value's State from OpenTradeEquity.Value through the
            // converter. Unlike the text bindings, it has no fallback.
            set.Bind(_profitAndLossValue).For(l => l.State).To(vm => vm.Margin.OpenTradeEquity.Value)
                .WithConversion<DecimalToProfitAndLossStateConverter>();
            set.Bind(_availableToTradeValue).To(vm => vm.Margin.TradingResource.FormattedWithShortCurrencySymbol).WithFallback(fallback);
            set.Bind(_cashBalanceValue).To(vm => vm.Margin.Cash.FormattedWithShortCurrencySymbol).WithFallback(fallback);
            // The row labelled as unsettled cash shows TotalMarginRequirement, matching the layout
            // ids used to find its views.
            set.Bind(_unsettledCashValue).To(vm => vm.Margin.TotalMarginRequirement.FormattedWithShortCurrencySymbol).WithFallback(fallback);
            set.Bind(_totalMarketValue).To(vm => vm.Margin.TradeableFunds.FormattedWithShortCurrencySymbol).WithFallback(fallback);
            // Nothing binds until Apply runs. The label assignments after it are plain text sets,
            // repeated on every call.
            set.Apply();

            _accountValueLabel.Text = localizationProvider["ClientFinancialOverviewAccountValue"];
            _profitAndLossLabel.Text = localizationProvider["ClientFinancialOverviewCEPnL"];
            _availableToTradeLabel.Text = localizationProvider["ClientFinancialOverviewAvailableToTradeFull"];
            _cashBalanceLabel.Text = localizationProvider["ClientFinancialOverviewCashBalance"];
            _unsettledCashLabel.Text = localizationProvider["ClientFinancialOverviewUnsettledCash"];
            _totalMarketLabel.Text = localizationProvider["ClientFinancialOverviewMarketValue"];
            _disclaimerLabel.Text = localizationProvider["CashEquityDisclaimer"];
        }
    }
}
