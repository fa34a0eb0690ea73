/*
 * Pairs a place-order V2 response with an OrderV2ExecutionResult value so both can be returned
 * together as one result. Both are fixed in the constructor and exposed unchanged through getters.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    public class PlaceOrderV2ExecutionResult : Interfaces.IPlaceOrderV2ExecutionResult
    {
        private readonly IPlaceOrderV2Response _placeOrderV2Response;
        private readonly OrderV2ExecutionResult _orderV2ExecutionResult;

        /// <summary>
        /// The response comes first and the execution result second; neither argument is checked,
        /// so a null response is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceOrderV2ExecutionResult(IPlaceOrderV2Response placeOrderV2Response,
            OrderV2ExecutionResult orderV2ExecutionResult)
        {
            _placeOrderV2Response = placeOrderV2Response;
            _orderV2ExecutionResult = orderV2ExecutionResult;
        }

        public IPlaceOrderV2Response PlaceOrderV2Response
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _placeOrderV2Response;
        }

        public OrderV2ExecutionResult OrderV2ExecutionResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderV2ExecutionResult;
        }
    }
}
