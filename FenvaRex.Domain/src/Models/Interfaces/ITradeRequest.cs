/*
 * Declares a trade request: a transaction request with rollover, quote and price tolerance, which
 * defaults to an Open trade.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.ChangesNotifications;

    public interface ITradeRequest : ITransactionRequest, IStopLimitHolder
    {        
        bool AutoRollover { get; }
        QuoteChange Quote { get; }
        int? PriceTolerance { get; }

        TradeType TradeType => TradeType.Open;
        /// <summary>
        /// Stop loss and take profit read the stop and limit triggers; each is null, not an error,
        /// when its request is absent.
        /// </summary>
        decimal? StopLoss => StopRequest?.TriggerPrice;
        decimal? TakeProfit => LimitRequest?.TriggerPrice;
    }
}
