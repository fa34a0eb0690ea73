/*
 * Every property is init-only, so a message's values are fixed once its object initializer has
 * run. Nothing here formats or checks them.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// The values a trade or order confirmation message shows, as its factory formatted them.
    /// </summary>
    public class TradeOrderConfirmationMessagePrepareParams : ITradeOrderConfirmationMessagePrepareParams
    {
        public TransactionGeneralType TransactionGeneralType { get; init; }

        /// <summary>
        /// These are formatted values, not raw decimals, so the message shows them exactly as
        /// given.
        /// </summary>
        public IFormattedDecimal Price { get; init; }

        public Direction Direction { get; init; }

        public IFormattedDecimal Quantity { get; init; }

        public FormattedText MarketName { get; init; }

        /// <summary>
        /// Each of these protection values stays null when the initializer does not set it.
        /// </summary>
        public IFormattedDecimal StopLossValue { get; init; }

        public IFormattedDecimal TakeProfitValue { get; init; }

        public IFormattedDecimal TrailingDistance { get; init; }

        public IFormattedDecimal SelectedKnockoutLevel { get; init; }

        /// <summary>
        /// Both flags are false when the initializer leaves them out.
        /// </summary>
        public bool IsFxMarket { get; init; }

        public bool IsKnockout { get; init; }
    }
}
