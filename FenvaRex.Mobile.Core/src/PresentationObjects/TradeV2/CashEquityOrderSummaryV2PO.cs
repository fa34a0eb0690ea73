/*
 * Holds the display data for a cash-equity order summary: a default summary fixed at construction,
 * plus the rows and cost texts taken from whichever summary was last passed to UpdateCosts.
 * UpdateCosts first rebuilds the row collection. It then fills the FX, share value, commission,
 * taxes and total strings and sets the FX and commission flags. Reset repeats this using the
 * default summary. The cost strings stay null until one of those two methods runs, while the taxes
 * flag is fixed by the constructor.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    using System.Linq;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Mobile.Core.Common;
    using FenvaRex.Mobile.Core.Common.Interfaces;
    using FenvaRex.Mobile.Core.Enums;
    using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

    public class CashEquityOrderSummaryV2PO : POBase, ICashEquityOrderSummaryV2PO
    {
        #region Fields

        /// <summary>
        /// Kept so Reset can return to it; UpdateCosts never replaces it.
        /// </summary>
        private readonly ICashEquityOrderSummaryV2 _defaultOrderSummary;
        private string _fxConversion;
        private string _valueOfShares;
        private string _commission;
        private string _taxes;
        private string _total;
        private bool _isCommissionAvailable;
        private readonly bool _isTaxesAvailable;
        private bool _isFxConversionAvailable;
        private string _totalTitleText;
        /// <summary>
        /// Readonly, so SummaryItems hands out the same collection instance for the object's whole
        /// life and only its contents change.
        /// </summary>
        private readonly ICiObservableCollection<IOrderSummaryItemPO> _summaryItems;

        #endregion

        #region Constructors

        public CashEquityOrderSummaryV2PO(ICashEquityOrderSummaryV2 defaultOrderSummary, bool showTaxes)
        {
            _defaultOrderSummary = defaultOrderSummary;

            // Taxes visibility is decided once here, and no method changes it afterwards.
            _isTaxesAvailable = showTaxes;
            _isFxConversionAvailable = false;

            // The summary items start from the default summary; UpdateCosts replaces them with the rows of its summary.
            _summaryItems = new CiObservableCollection<IOrderSummaryItemPO>();
            SetSummaryItems(_defaultOrderSummary);
        }

        #endregion

        #region Properties

        public string FxConversion
        {
            get => _fxConversion;
            private set => _fxConversion = value;
        }

        public string ValueOfShares
        {
            get => _valueOfShares;
            private set => _valueOfShares = value;
        }

        public string Commission
        {
            get => _commission;
            private set => _commission = value;
        }

        public string Taxes
        {
            get => _taxes;
            private set => _taxes = value;
        }

        public string Total
        {
            get => _total;
            private set => _total = value;
        }

        public bool IsCommissionAvailable
        {
            get => _isCommissionAvailable;
            private set => _isCommissionAvailable = value;
        }

        public bool IsTaxesAvailable => _isTaxesAvailable;

        public bool IsFxConversionAvailable
        {
            get => _isFxConversionAvailable;
            private set => _isFxConversionAvailable = value;
        }

        /// <summary>
        /// Has a public setter, but nothing in this class writes it, so it stays null unless set
        /// from outside.
        /// </summary>
        public string TotalTitleText
        {
            get => _totalTitleText;
            set => _totalTitleText = value;
        }

        public ICiObservableCollection<IOrderSummaryItemPO> SummaryItems => _summaryItems;

        /// <summary>
        /// Always false for this summary type.
        /// </summary>
        public bool IsEstimatedValueTitleVisible => false;

        public OrderSummaryType OrderSummaryType => OrderSummaryType.CashEquity;

        #endregion

        #region Methods

        /// <summary>
        /// The FX flag picks the text format. When it is true, FX, share value and total get an "≈
        /// currency" prefix, e.g. SubTotalCurrency "EUR" and SubTotal "100.00" give "≈ EUR 100.00".
        /// When it is false, the raw SubTotal and Total are used and the FX text is empty.
        /// </summary>
        public void UpdateCosts(ICashEquityOrderSummaryV2 orderSummary, bool forcedToShowFxConversion = true, bool forcedToShowCommission = true)
        {
            SetSummaryItems(orderSummary);
            if (forcedToShowFxConversion)
            {
                // False when FxConvertionExcluded is null, yet the FX text is still built in that
                // case, ending in the currency and a space.
                IsFxConversionAvailable = orderSummary.FxConvertionExcluded != null;
                SetCostsValues(string.Format($"≈ {orderSummary.FxConvertionExcludedCurrency} {orderSummary.FxConvertionExcluded}"                    ),
                    string.Format($"≈ {orderSummary.SubTotalCurrency} {orderSummary.SubTotal}"),
                              orderSummary.CommissionText == null ? string.Empty : orderSummary.CommissionText,
                              orderSummary.Taxes,
                              string.Format($"≈ {orderSummary.TotalCurrency} {orderSummary.Total}"));
            }
            else
            {
                // The flag is still taken from the summary here, even though the FX text is set to
                // empty.
                IsFxConversionAvailable = orderSummary.FxConvertionExcluded != null;
                SetCostsValues(string.Empty,
                               orderSummary.SubTotal,
                               orderSummary.CommissionText == null ? string.Empty : orderSummary.CommissionText,
                               orderSummary.Taxes,
                               orderSummary.Total);
            }

            // When false, IsCommissionAvailable keeps whatever the previous call left, although
            // the Commission text was already overwritten above.
            if (forcedToShowCommission)
            {
                if (orderSummary.CommissionText == null)
                {
                    IsCommissionAvailable = false;
                }
                else
                {
                    // This is the same text SetCostsValues just stored; the flag then hides a
                    // commission whose amount IsZero, even if it has text.
                    Commission = orderSummary.CommissionText;
                    IsCommissionAvailable = !orderSummary.Commission.IsZero;
                }
            }
        }

        public void Reset()
        {
            // Shows the default summary without the approximation prefix and re-evaluates
            // commission availability.
            UpdateCosts(_defaultOrderSummary, false, true);
        }

        /// <summary>
        /// One row (title and amount with its currency) per amount the summary has.
        /// </summary>
        private void SetSummaryItems(ICashEquityOrderSummaryV2 orderSummary)
        {
            // Each source item's Title and Value become one row with default label styles, in
            // source order; an empty source leaves the collection empty.
            _summaryItems.ReplaceWith(orderSummary.SummaryItems.Select(i => new OrderConfirmationOrderSummaryItemPO(i.Title, LabelStyle.Default, i.Value, LabelStyle.Default)));
        }

        private void SetCostsValues(string fxConversion,
                                    string valueOfShares,
                                    string commissionsValue,
                                    string taxesValue,
                                    string totalValue)
        {
            FxConversion = fxConversion;
            ValueOfShares = valueOfShares;
            Commission = commissionsValue;
            Taxes = taxesValue;
            Total = totalValue;
        }

        #endregion
    }
}
