using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// What the trade confirmation shows of a placed trade.
    /// </summary>
    public class TradeConfirmationPrepareParams : ITradeConfirmationPrepareParams<TradeTransactionResult>
    {
        public TradeConfirmationPrepareParams(TradeTransactionResult transactionResult, ITradeOrder tradeOrderResponse = null, bool fromAdvancedTicket = true)
        {
            TransactionResult = transactionResult;
            TradeOrderResponse = tradeOrderResponse ?? transactionResult?.TradeOrder;
            FromAdvancedTicked = fromAdvancedTicket;
            OriginalQuantity = transactionResult?.Quantity?.Value;
            OriginalDirection = transactionResult?.Direction ?? default;
        }

        public TradeTransactionResult TransactionResult { get; }

        public IMarket Market => TransactionResult?.Market;

        public bool FromAdvancedTicked { get; }

        public ITradeOrder TradeOrderResponse { get; }

        public decimal? OriginalQuantity { get; }

        public Direction OriginalDirection { get; }

        public IFormattedDecimal NettedEntryPrice => null;
    }

    /// <summary>
    /// What the knockout confirmation shows of a placed knockout trade.
    /// </summary>
    public class KnockoutConfirmationPrepareParams : TradeConfirmationPrepareParams, ITradeConfirmationPrepareParams<KnockoutTransactionResult>
    {
        public KnockoutConfirmationPrepareParams(KnockoutTransactionResult transactionResult, ITradeOrder tradeOrderResponse = null, bool fromAdvancedTicket = true)
            : base(transactionResult, tradeOrderResponse, fromAdvancedTicket)
        {
        }

        KnockoutTransactionResult ITradeConfirmationPrepareParams<KnockoutTransactionResult>.TransactionResult => (KnockoutTransactionResult)TransactionResult;
    }

    /// <summary>
    /// The step shown before the confirmation when the ticket shows warning marks: the placed result
    /// to review.
    /// </summary>
    public class ConfirmationPreviewPrepareParams
    {
        public TradeTransactionResult TransactionResult { get; set; }
    }

    /// <summary>
    /// The preview step of a knockout trade.
    /// </summary>
    public class KnockoutConfirmationPreviewPrepareParams : ConfirmationPreviewPrepareParams
    {
    }
}
