using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces
{
    /// <summary>
    /// The open positions already held on a market, summed up.
    /// </summary>
    public interface IAssociatedPositionsPO : IPOBase
    {
        IFormattedDecimal AssociatedQuantity { get; set; }

        /// <summary>
        /// The position the ticket adds to or closes; null when none is picked.
        /// </summary>
        AssociatedPositionPO SelectedPosition { get; set; }

        /// <summary>
        /// The position whose market is checked for an NFA user; null leaves nothing to check.
        /// </summary>
        IAssociatedPositionMarket SelectedAssociatedPosition { get; }

        /// <summary>
        /// Empty while a new position is being opened.
        /// </summary>
        string PositionId { get; }

        Direction QuoteDirection { get; }

        bool IsMarketOrder { get; }

        decimal BidPrice { get; }

        decimal OfferPrice { get; }

        string CurrencyId { get; }

        void SetFixedQuantity(decimal quantity);

        void SetQuoteDirection(Direction direction);

        void SetWeightedOpeningPrice(decimal price);

        void SetProfitLoss(decimal profitLoss);

        /// <summary>
        /// Whether positions stand on the market that the confirmed transaction does not attach to.
        /// </summary>
        bool HasNonAttachedPositions { get; }

        /// <summary>
        /// The auto-rollover choice of the confirmed transaction; null when it has none.
        /// </summary>
        FenvaRex.Mobile.Core.Options.Interfaces.IAutoRolloverSelectableTransactionOption AutoRolloverAvailable { get; }

        /// <summary>
        /// The financial bet shown beside the positions; null when there is none.
        /// </summary>
        IFinancialBetPO FinancialBetPO { get; }

        /// <summary>
        /// Whether the transaction submitted closes the positions.
        /// </summary>
        bool IsClosing { get; }

        /// <summary>
        /// The transaction the confirmation submitted.
        /// </summary>
        IOrderWithContractModel GetSubmittingTransaction();
    }

    /// <summary>
    /// The market of an associated position.
    /// </summary>
    public interface IAssociatedPositionMarket
    {
        string MarketId { get; }
    }
}
