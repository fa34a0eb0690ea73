/*
 * Extends the transaction summary with what a trade order summary is built from: its position,
 * transaction and market, the raw ITradeOrder response and a netted entry price.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    public interface ITradeOrderSummaryPO : ITransactionSummaryPOBase
    {
        /// <summary>
        /// Every member declared here is get-only except DetailsInfo, which can be assigned after
        /// construction.
        /// </summary>
        IPositionPO PositionPO { get; }
        ITransactionPO TransactionPO { get; }
        IMarketPO MarketPO { get; }
        ITradeOrder TradeOrderResponse { get; }
        /// <summary>
        /// NettedEntryPrice is a separate formatted decimal from the Price inherited from the base
        /// interface.
        /// </summary>
        IFormattedDecimal NettedEntryPrice { get; }
        /// <summary>
        /// The details of the transaction result the summary shows.
        /// </summary>
        ITransactionResultDetailsInfoPOBase DetailsInfo { get; set; }
    }
}
