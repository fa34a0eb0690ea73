/*
 * Builds the response to an order placement from a request id, a status and a reason text.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IPlaceOrderResponseFactory
    {
        /// <summary>
        /// requestId is nullable, so a response can be built without one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPlaceOrderResponse Create(Guid? requestId, PlaceOrderStatus placeOrderStatus, string reason);
    }
}
