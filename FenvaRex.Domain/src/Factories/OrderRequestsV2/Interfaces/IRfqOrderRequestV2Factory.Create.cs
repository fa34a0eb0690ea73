/*
 * Declares two ways to get an IRfqOrderRequestV2: one takes a named tuple, and Create takes the
 * same four values as separate arguments.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;

namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    public partial interface IRfqOrderRequestV2Factory
    {
        /// <summary>
        /// The request for quote of the stake: its transaction, direction, quantity and market.
        /// </summary>
        FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.IRfqOrderRequestV2 GetOrderRequestV2(
            (System.Guid TransactionId, FenvaRex.Domain.Enums.Direction Direction, decimal Quantity, FenvaRex.Domain.Models.Interfaces.IMarket Market) stakeFactor);
        /// <summary>
        /// The arguments follow the tuple's order, so a tuple t maps to Create(t.TransactionId,
        /// t.Direction, t.Quantity, t.Market).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IRfqOrderRequestV2 Create(Guid transactionId, Direction direction, decimal quantity, IMarket market);
    }
}
