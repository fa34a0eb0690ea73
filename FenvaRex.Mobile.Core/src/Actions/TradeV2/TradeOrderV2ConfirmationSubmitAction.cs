/*
 * Submits an order placement already packed into a delegate: Execute just invokes it and returns
 * its task. What gets placed, and which cancellation token applies, is fixed by whoever built the
 * delegate, as with the placeOrder delegate PlaceStopLimitOrderV2Action passes to its confirmation
 * params.
 */
using System;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using FenvaRex.Domain.Calculators;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using DryIoc;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public class TradeOrderV2ConfirmationSubmitAction : GuardedResultAction<Func<System.Threading.Tasks.Task<IPlaceOrderV2Response>>, IPlaceOrderV2Response>, ITradeOrderV2ConfirmationSubmitAction
    {
        /// <summary>
        /// A null delegate throws on invocation.
        /// </summary>
        protected override System.Threading.Tasks.Task<IPlaceOrderV2Response> Execute(Func<System.Threading.Tasks.Task<IPlaceOrderV2Response>> parameter,
            System.Threading.CancellationToken cancellationToken = default) => parameter();
    }
}
