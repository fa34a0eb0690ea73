/*
 * Extends the V2 confirmation parameters with the price to show and the submit step.
 * OnSubmitAction is deferred: calling it starts the work, and its task yields the place-order
 * response.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface ITradeOrderV2ConfirmationViewModelParams : ITradeOrderV2ConfirmationViewModelParamsBase
    {
        IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Func<Task<IPlaceOrderV2Response>> OnSubmitAction { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
