/*
 * Defines what transaction summaries share: order origin, quantity, price, market name and title,
 * direction, market properties, the underlying position, a display order id and a creation date.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.Portfolio;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    public interface ITransactionSummaryPOBase : IPOBase
    {
        OrderInfoOrigin OrderInfoOrigin { get; }

        IFormattedDecimal Quantity { get; }

        IFormattedDecimal Price { get; }

        string MarketName { get; }

        FormattedText FormattedTitle { get; }

        string MarginTitle { get; }

        Direction OrderDirection { get; }

        /// <summary>
        /// The five Is...Visible flags are get-only, so the implementation decides visibility;
        /// IsInCompactMode is the one setter declared here.
        /// </summary>
        bool IsCurrentPriceVisible { get; }

        bool IsMarginVisible { get; }

        bool IsPnLVisible { get; }

        bool IsCurrentSeparatorVisible { get; }

        bool IsMarginSeparatorVisible { get; }

        bool IsInCompactMode { get; set; }

        IMarketProperties MarketProperties { get; }

        IPositionPOBase BasePositionPO { get; }

        string DisplayOrderId { get; }

        bool ShowCreatedAtInfo { get; }

        /// <summary>
        /// The creation date is exposed as a string rather than a DateTime, so its formatting
        /// happens in the implementation.
        /// </summary>
        string TradeCreatedLocalDate { get; }

        bool IsKnockout { get; }
    }
}
