/*
 * Pairs a place-order V2 response with an execution result value, so callers get both from one
 * object.
 */
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    public interface IPlaceOrderV2ExecutionResult
    {
        IPlaceOrderV2Response PlaceOrderV2Response { get; }

        OrderV2ExecutionResult OrderV2ExecutionResult { get; }
    }
}
