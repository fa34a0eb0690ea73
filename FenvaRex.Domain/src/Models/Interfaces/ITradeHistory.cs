/*
 * Describes one executed trade as read-only values. It holds the order id, direction, quantity,
 * price, and the execution and change times. It also holds realised profit or loss with its
 * currency, and costs such as commissions, tax and spread. Nullable members may be absent for a
 * given trade.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.Enums;
    using System;

    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

    public interface ITradeHistory : IKnockoutTransactionHolder, IMarketHolder
    {        
        long OrderId { get; }
        int? CurrencyId { get; }
        Direction Direction { get; }
        decimal OriginalQuantity { get; }
        decimal? Price { get; }
        decimal? RealisedPnl { get; }
        string RealisedPnlCurrency { get; }
        DateTime? ExecutedDateTimeUtc { get; }
        DateTime? LastChangedDateTimeUtc { get; }
        decimal? Commissions { get; }
        decimal? Tax { get; }
        decimal? SpreadCost { get; }
        FillPositionActionType? FillActionType { get; }
    }
}
