/*
 * Declares the read-only shape of a V2 placement result. It pairs the raw place-order response
 * with the order's id, direction, original quantity, trigger price, rejection reason, last change
 * time, status and execution result, so callers read all of them from one object.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;

namespace FenvaRex.Mobile.Core.Services.TradeV2.DataServices
{
    /// <summary>
    /// Outcome of placing a V2 order: the place-order response and the order's state as last
    /// reported.
    /// </summary>
    public interface IPlaceOrderV2Response
    {
        IPlaceOrderResponse PlaceOrderResponse { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable, so an implementation can report no status at all.
        /// </summary>
        OrderStatus? OrderStatus { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string OrderRejectReason { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        long OrderId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        DateTime LastChangedDateTimeUtc { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        decimal OriginalQuantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        decimal TriggerPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        OrderV2ExecutionResult ExecutionResult { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
