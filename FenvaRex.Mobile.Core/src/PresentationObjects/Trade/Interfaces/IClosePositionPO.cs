/*
 * Defines the contract for close-position screen state. Most members can be read and written, but
 * IsBusy, IsNavigatingFromPositionCard and MostRecentEvaluatedQuoteId are read-only through it. A
 * caller holding only this interface changes the evaluated quote id solely through CancelQuote.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces
{
    /// <summary>
    /// The state of a position's close: the position and quantity, the quote asked for and the
    /// outcome shown.
    /// </summary>
    public interface IClosePositionPO
    {
        string Error { get; set; }

        string QuoteExpirationTime { get; set; }

        bool IsRequestSent { get; set; }

        QuoteChange Quote { get; set; }

        bool IsQuotingInProgress { get; set; }

        QuoteStatus QuoteStatus { get; set; }

        IPositionsAggregate PositionsAggregate { get; set; }

        decimal? Quantity { get; set; }

        Models.FormattedText.FormattedText TradeInfoFormatted { get; set; }

        ITradeErrorPO TradeError { get; set; }

        string PriceAdjustedHintMessage { get; set; }

        string KnockoutHintMessage { get; set; }

        Direction Direction { get; set; }

        IPosition Position { get; set; }

        IPositionsAggregate NetPosition { get; set; }

        bool IsEntirePositionSelected { get; set; }

        bool IsMarketOpenDuringPeriodOfClosingDate { get; set; }

        /// <summary>
        /// Read-only here even though ClosePositionPO gives it a public setter, so it can be set
        /// only through the class.
        /// </summary>
        bool IsBusy { get; }

        bool IsNavigatingFromPositionCard { get; }

        int MostRecentEvaluatedQuoteId { get; }

        /// <summary>
        /// With silently false, ClosePositionPO also resets IsRequestSent; with true, the sent flag
        /// stays as it was.
        /// </summary>
        void CancelQuote(bool silently);

        /// <summary>
        /// Clears TradeError, Error and IsRequestSent in ClosePositionPO, without touching the
        /// quote.
        /// </summary>
        void CancelFailedTransaction();
    }
}
