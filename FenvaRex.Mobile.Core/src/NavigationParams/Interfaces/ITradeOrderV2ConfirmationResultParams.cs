/*
 * What the screen receives after a V2 order is placed: the execution outcome, and the response
 * returned by the place-order call.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Enums.TradeV2;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface ITradeOrderV2ConfirmationResultParams
    {
        OrderV2ExecutionResult OrderV2ExecutionResult { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The response object is passed as is, so its details stay available next to the
        /// summarised outcome.
        /// </summary>
        IPlaceOrderV2Response PlaceOrderV2Response { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
