using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    /// <summary>
    /// Wraps the crypto order summary calculator as a guarded action. The work runs synchronously
    /// and the result comes back as an already-completed task.
    /// </summary>
    public class CalculateCryptoOrderSummaryAction : GuardedResultAction<ICalculateCryptoOrderSummaryV2ActionParameter, ICryptoOrderSummaryV2>, ICalculateCryptoOrderSummaryAction
    {
        private readonly ICryptoOrderSummaryV2Calculator _orderSummaryCalculator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CalculateCryptoOrderSummaryAction(ICryptoOrderSummaryV2Calculator orderSummaryCalculator)
        {
            _orderSummaryCalculator = orderSummaryCalculator;
        }

        /// <summary>
        /// Prices the order at the market's price for its direction with the market's fees for that
        /// direction; a quantity of a notional value is priced as that value. No quantity gives the
        /// empty summary.
        /// </summary>
        protected override Task<ICryptoOrderSummaryV2> Execute(ICalculateCryptoOrderSummaryV2ActionParameter parameter, CancellationToken cancellationToken = default)
        {
            if (parameter.Quantity is not { } quantity)
                return Task.FromResult(_orderSummaryCalculator.GetEmptyOrderSummary(parameter.MarketOrderQuantityType));

            var price = parameter.Market.GetPriceForDirection(parameter.Direction);
            var fees = parameter.Market.GetFeesForDirection(parameter.Direction);
            var summaries = parameter.MarketOrderQuantityType == MarketOrderQuantityType.NotionalValue
                ? _orderSummaryCalculator.CalculateFromNotionalValue(quantity, price, fees)
                : _orderSummaryCalculator.CalculateFromQuantity(quantity, price, fees);
            // Task.FromResult wraps a value computed synchronously. An exception from the
            // calculator is thrown inside Execute, not stored in a faulted task.
            return Task.FromResult(summaries);
        }
    }
}
