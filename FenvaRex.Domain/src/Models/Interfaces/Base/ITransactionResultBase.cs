namespace FenvaRex.Domain.Models.Interfaces.Base
{
    using System;
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Enums;

    /// <summary>
    /// Common shape of a completed trade or order transaction, tied to a market through
    /// IMarketHolder.
    /// </summary>
    public interface ITransactionResultBase : IMarketHolder
    {
        /// <summary>
        /// Direction of the underlying exposure, which may differ from Direction; both have setters
        /// so a result can be adjusted after creation.
        /// </summary>
        Direction UnderlyingDirection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set;
        }

        /// <summary>
        /// Direction of this transaction itself.
        /// </summary>
        Direction Direction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set;
        }

        /// <summary>
        /// Order type, taken from the trades and orders endpoint enumeration.
        /// </summary>
        OrderV2Type Type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Creation time of the transaction.
        /// </summary>
        DateTime CreatedAt { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// An Order’s ID is a unique reference assigned it at the time of creation.
        /// </summary>
        long OrderId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Quantity, formatted for display.
        /// </summary>
        IFormattedDecimal Quantity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Stop order attached to this transaction; it can be absent when no stop was placed.
        /// </summary>
        IOrder StopOrder { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Limit order attached to this transaction; it can be absent when no limit was placed.
        /// </summary>
        IOrder LimitOrder { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Reference of the transaction, kept apart from OrderReference.
        /// </summary>
        string Reference { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Reference of the order that produced the transaction.
        /// </summary>
        string OrderReference { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets the type of the stop loss.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        StopLossType GetStopLossType();

        /// <summary>
        /// Price of the transaction, or null when none applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        decimal? GetPrice();

        /// <summary>
        /// Trailing distance in points, or null when the stop does not trail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        decimal? GetTrailingPoints();

        string Id => OrderId.ToString();
        DateTimeOffset Created => CreatedAt;

        /// <summary>
        /// The id of the market the transaction is on.
        /// </summary>
        int MarketId => Market.Id;

        /// <summary>
        /// The quantity still open; a result that reports no fills has all of its quantity open.
        /// </summary>
        decimal? RemainingQty => Quantity?.Value;
    }

    /// <summary>
    /// A transaction result whose wrapped subscription raises TChange.
    /// </summary>
    public interface ITransactionResultBase<TChange> : ITransactionResultBase
    {
    }
}
