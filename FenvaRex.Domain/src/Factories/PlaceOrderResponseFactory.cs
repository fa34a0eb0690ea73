/*
 * Wraps a place-order outcome, an optional request id, a status and a reason text, in a response
 * object, passing each value as given.
 */
using FenvaRex.Domain.Models;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Domain.Factories
{
    public class PlaceOrderResponseFactory : IPlaceOrderResponseFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceOrderResponseFactory()
        {

        }
    

        public IPlaceOrderResponse Create(Guid? requestId, PlaceOrderStatus placeOrderStatus, string reason)
        {
            return new PlaceOrderResponse(requestId, placeOrderStatus, reason);
        }
    }
}
