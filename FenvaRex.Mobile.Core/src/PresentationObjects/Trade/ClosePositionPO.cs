/*
 * Holds the state of a close-position screen in properties whose setters raise no notifications,
 * plus two reset steps. CancelQuote clears the pending quote and remembers its id as evaluated.
 * CancelFailedTransaction clears the shown errors and the sent flag but leaves the quote alone.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    /// <summary>
    /// The state of a position's close that the close-position screen shows; the screen raises the changes.
    /// </summary>
    public class ClosePositionPO : IClosePositionPO
    {
        public string Error { get; set; }

        public string QuoteExpirationTime { get; set; }

        public bool IsRequestSent { get; set; }

        public QuoteChange Quote { get; set; }

        public bool IsQuotingInProgress { get; set; }

        public QuoteStatus QuoteStatus { get; set; }

        public IPositionsAggregate PositionsAggregate { get; set; }

        public decimal? Quantity { get; set; }

        public Models.FormattedText.FormattedText TradeInfoFormatted { get; set; }

        public ITradeErrorPO TradeError { get; set; }

        public string PriceAdjustedHintMessage { get; set; }

        public string KnockoutHintMessage { get; set; }

        public Direction Direction { get; set; }

        public IPosition Position { get; set; }

        public IPositionsAggregate NetPosition { get; set; }

        public bool IsEntirePositionSelected { get; set; }

        public bool IsMarketOpenDuringPeriodOfClosingDate { get; set; }

        public bool IsBusy { get; set; }

        /// <summary>
        /// The screen is opened from a held position's card.
        /// </summary>
        public bool IsNavigatingFromPositionCard => Position != null;

        /// <summary>
        /// Starts at 0, and only CancelQuote changes it.
        /// </summary>
        public int MostRecentEvaluatedQuoteId { get; private set; }

        /// <summary>
        /// Drops the quote asked for; the quote dropped counts as evaluated.
        /// </summary>
        public void CancelQuote(bool silently)
        {
            // This must run before Quote is cleared on the next line. For example, a Quote with
            // QuoteId 42 sets the value to 42; with no Quote the previous id is kept.
            MostRecentEvaluatedQuoteId = Quote?.QuoteId ?? MostRecentEvaluatedQuoteId;
            Quote = null;
            IsQuotingInProgress = false;
            QuoteExpirationTime = null;
            // A silent cancel leaves IsRequestSent as it was, so a request already sent still
            // counts as sent.
            if (!silently)
            {
                IsRequestSent = false;
            }
        }

        /// <summary>
        /// Leaves Quote, the quoting flags and MostRecentEvaluatedQuoteId untouched; only the error
        /// state and the sent flag are reset.
        /// </summary>
        public void CancelFailedTransaction()
        {
            TradeError = null;
            Error = null;
            IsRequestSent = false;
        }
    }
}
