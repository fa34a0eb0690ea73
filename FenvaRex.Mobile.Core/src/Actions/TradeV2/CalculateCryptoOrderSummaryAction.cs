/*
 * Wraps a synchronous order-summary calculation as a guarded result action. PerformAction hands
 * the parameter's positions, selected current price, stop-limit level points and offered exchange
 * rates to the injected calculator, and returns its result as an already completed task. The
 * action origin is set when an action source is attached.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    public partial class CalculateCryptoOrderSummaryAction : GuardedResultAction<ICalculateCryptoOrderSummaryV2ActionParameter, ICryptoOrderSummaryV2>, ICalculateCryptoOrderSummaryAction
    {
        private readonly ICryptoOrderSummaryV2Calculator _orderSummaryCalculator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CalculateCryptoOrderSummaryAction(ICryptoOrderSummaryV2Calculator orderSummaryCalculator)
        {
            _orderSummaryCalculator = orderSummaryCalculator;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            ActionOrigin = actionSource.Component();
        }

        protected override Task<ICryptoOrderSummaryV2> PerformAction(ICalculateCryptoOrderSummaryV2ActionParameter parameter)
        {
            // All four inputs come straight from the parameter, and the calculator runs on the
            // calling thread with nothing awaited.
            var summaries = _orderSummaryCalculator.CalculateOrderSummaries(parameter.Positions, parameter.SelectedCurrentPrice, parameter.StopLimitOrderLevelPoints, parameter.OrderOfferedExchangeRates);

            // Task.FromResult wraps the synchronous result so it fits the asynchronous signature
            // of the base class without scheduling any work.
            return Task.FromResult(summaries);
        }
    }
}
