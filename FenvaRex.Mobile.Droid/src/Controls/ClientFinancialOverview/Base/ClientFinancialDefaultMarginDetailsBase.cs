/*
 * Shows a client's margin summary (equity, profit and loss, available to trade, cash, total margin
 * and margin indicator) as an abstract Android view whose values come from MvvmCross bindings. The
 * Context constructor first asks the subclass to attach its binding context, then looks up the
 * child text views. Assigning DataContext stores the view model and, when a binding context
 * exists, passes it on and runs UpdateView. UpdateView builds the bindings, writes the localized
 * label texts and then calls the SetStyles hook, in that order. Subclasses must attach a layout
 * containing every looked-up id, because InitFields runs right after
 * AttachBindingContextOrDesignMode.
 */
using Android.Content;
using Android.Runtime;
using Android.Widget;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview.Interfaces;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Helpers.Interfaces;

namespace FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview.Base
{
    public abstract class ClientFinancialDefaultMarginDetailsBase : ClientFinancialMarginDetails
    {
        #region Fields

        /// <summary>
        /// Backing store for DataContext. It is set even when no binding context exists, so the
        /// getter always returns the last assigned value.
        /// </summary>
        private IClientFinancialOverviewViewModel _dataContext;

        private CiTextView _summarySectionHeaderLabel;
        private CiTextView _profitAndLossValue;

        private CiTextView _availableToTradeLabel;
        private CiTextView _availableToTradeValue;

        private CiTextView _cashLabel;
        private CiTextView _cashValue;

        private CiTextView _totalMarginLabel;
        private CiTextView _totalMarginValue;

        private CiTextView _marginIndicatorLabel;
        private CiTextView _marginIndicatorValue;

        private CiTextView _equityValue;
        private CiTextView _equityLabel;

        #endregion


        #region Constructors

        protected ClientFinancialDefaultMarginDetailsBase(Context context) : base(context)
        {
            Initialize(context);
        }

        /// <summary>
        /// Runtime wrapper constructor; it skips Initialize, so the view fields stay unset on this
        /// path.
        /// </summary>
        protected ClientFinancialDefaultMarginDetailsBase(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion


        #region Properties

        public override IClientFinancialOverviewViewModel DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;

                // Without a binding context the view model is only stored: no bindings, label
                // texts or styles are applied.
                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Exposed to subclasses, unlike the other labels, so they can read or restyle the profit
        /// and loss label after InitFields.
        /// </summary>
        protected CiTextView ProfitAndLossLabel { get; set; }
        #endregion


        #region Protected Methods
        /// <summary>
        /// Must make BindingContext available and provide the child views before InitFields runs.
        /// </summary>
        protected abstract void AttachBindingContextOrDesignMode(Context context);
        
        /// <summary>
        /// FindViewById returns null for any id missing from the attached layout. SetTexts later
        /// writes to several of these fields directly.
        /// </summary>
        protected virtual void InitFields()
        {
            ProfitAndLossLabel = FindViewById<CiTextView>(Resource.Id.profitAndLossLabel);
            _summarySectionHeaderLabel = FindViewById<CiTextView>(Resource.Id.summarySectionHeaderLabel);

            _profitAndLossValue = FindViewById<CiTextView>(Resource.Id.profitAndLossValue);
            
            _availableToTradeLabel = FindViewById<CiTextView>(Resource.Id.availableLabel);
            _availableToTradeValue = FindViewById<CiTextView>(Resource.Id.availableValue);
            
            _cashLabel = FindViewById<CiTextView>(Resource.Id.cashLabel);
            _cashValue = FindViewById<CiTextView>(Resource.Id.cashValue);
            
            _totalMarginLabel = FindViewById<CiTextView>(Resource.Id.totalMarginLabel);
            _totalMarginValue = FindViewById<CiTextView>(Resource.Id.totalMarginValue);
            
            _marginIndicatorLabel = FindViewById<CiTextView>(Resource.Id.marginIndicatorLabel);
            _marginIndicatorValue = FindViewById<CiTextView>(Resource.Id.marginIndicatorValue);

            _equityValue = FindViewById<CiTextView>(Resource.Id.equityValue);

            _equityLabel = FindViewById<CiTextView>(Resource.Id.equity_text_view);
        }

        protected virtual void ApplyBindings()
        {
            var LocalizationProvider = LocalizationProviderLocator.LocalizationProvider;
            
            // Shown instead of a value whenever its binding path cannot be resolved, for example
            // while Margin is not yet available.
            var awaitingText = LocalizationProvider["AwaitingData"];

            // The set is typed to the concrete view model only to build the property paths from
            // the lambdas. At runtime it binds whatever object is in BindingContext.DataContext.
            var set = this.CreateBindingSet<ClientFinancialDefaultMarginDetailsBase, ClientFinancialOverviewViewModel>();


            set.Bind(_equityValue)
                .To(vm => vm.Margin.NetEquity.FormattedWithShortCurrencySymbol).WithFallback(awaitingText);

            set.Bind(_profitAndLossValue)
                .To(vm => vm.ProfitAndLossFormattedValue).WithFallback(awaitingText);

            // A second binding on the same view drives its State rather than its text. The
            // converter maps the open trade equity decimal to a profit or loss state, and no
            // fallback is given.
            set.Bind(_profitAndLossValue)
                .For(l => l.State)
                .To(vm => vm.Margin.OpenTradeEquity.Value)
                .WithConversion<DecimalToProfitAndLossStateConverter>();

            set.Bind(_availableToTradeValue)
                .To(vm => vm.Margin.TradeableFunds.FormattedWithShortCurrencySymbol).WithFallback(awaitingText);

            set.Bind(_cashValue)
                .To(vm => vm.Margin.Cash.FormattedWithShortCurrencySymbol).WithFallback(awaitingText);

            // This label's text comes from the view model, not from the localized strings set in
            // SetTexts.
            set.Bind(_totalMarginLabel)
                .To(vm => vm.TotalMarginLabelText);

            set.Bind(_totalMarginValue)
                .To(vm => vm.Margin.MarginValue.FormattedWithShortCurrencySymbol).WithFallback(awaitingText);

            // The label and the value below share the same flag and converter, so they are always
            // shown or hidden together.
            set.Bind(_marginIndicatorLabel)
                .For(v => v.Visibility)
                .To(vm => vm.IsMarginIndicatorVisible)
                .WithConversion<BoolToInvisibleConverter>();
            
            set.Bind(_marginIndicatorValue)
                .For(v => v.Visibility)
                .To(vm => vm.IsMarginIndicatorVisible)
                .WithConversion<BoolToInvisibleConverter>();

            // The indicator is converted to a percentage string; an unresolved path shows the
            // awaiting text.
            set.Bind(_marginIndicatorValue)
                .To(vm => vm.Margin.MarginIndicator)
                .WithConversion<ClientFinancialOverviewPercentageToStringConverter>()
                .WithFallback(awaitingText);
            
            // None of the bindings above take effect until Apply is called.
            set.Apply();
        }

        /// <summary>
        /// Writes fixed localized captions once per UpdateView; the total margin label is left to
        /// its binding.
        /// </summary>
        protected virtual void SetTexts()
        {
            var textProvider = LocalizationProviderLocator.LocalizationProvider;

            _equityLabel.Text = textProvider["ClientFinancialOverviewEquity"];
            _summarySectionHeaderLabel.Text = textProvider["ClientFinancialOverviewSummary"];
            ProfitAndLossLabel.Text = textProvider["ClientFinancialOverviewPnl"];
            _availableToTradeLabel.Text = textProvider["ClientFinancialOverviewAvailableToTradeFull"];
            _cashLabel.Text = textProvider["ClientFinancialOverviewCash"];
            _marginIndicatorLabel.Text = textProvider["ClientFinancialOverviewMarginIndicator"];
        }

        /// <summary>
        /// Empty hook that runs last in UpdateView, after the bindings and texts are in place.
        /// </summary>
        protected virtual void SetStyles()
        {
        }
        #endregion


        #region Private Methods

        private void Initialize(Context context)
        {
            // Attaching comes first so that the views InitFields looks up already exist.
            AttachBindingContextOrDesignMode(context);

            InitFields();
        }

        private void UpdateView()
        {
            // A null view model skips the bindings, texts and styles entirely.
            if (DataContext == null)
                return;

            ApplyBindings();

            SetTexts();

            SetStyles();
        }
        #endregion
    }
}
