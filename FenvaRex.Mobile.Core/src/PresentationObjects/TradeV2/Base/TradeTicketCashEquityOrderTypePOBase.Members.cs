/*
 * Keeps the cost summary handed to a cash-equity order type, gives it to the summary view through
 * the ConvertToSummaryInfoPO override, and holds the quantity check's failure message for
 * subclasses.
 */
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base
{
    public abstract partial class TradeTicketCashEquityOrderTypePOBase
    {
        /// <summary>
        /// The message of the quantity's failed check, none while it passes.
        /// </summary>
        protected string quantityErrorMessage;

        protected TradeTicketCashEquityOrderTypePOBase(string title, bool selected, ICashEquityOrderSummaryV2PO orderSummaryV2PO)
            : base(title, selected)
        {
            _orderSummaryV2PO = orderSummaryV2PO;
        }

        public override IOrderSummaryV2PO ConvertToSummaryInfoPO() => OrderSummaryPO;

        protected static class TranslationKeyIDs
        {
            /// <summary>
            /// Key of the quantity field's tooltip text among the localized texts.
            /// </summary>
            public const string TRADE_PLACEHOLDER_TOOLTIP_QUANTITY_TEXT = "TradePlaceholderTooltipQuantityText";
        }
    }
}
