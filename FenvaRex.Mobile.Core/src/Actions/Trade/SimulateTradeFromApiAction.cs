/*
 * Simulates a trade by asking the order simulation service about the market's id, direction and
 * optional quantity. It then turns the response into a trade simulation transaction through the
 * factory and passes that to the calculator for the final result. A null service response ends the
 * run with a null result, which SimulateKnockoutTradeAction returns as is.
 */
using System;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public partial class SimulateTradeFromApiAction : GuardedResultAction<ITradeSimulationParams, ITradeSimulation>, ISimulateTradeFromApiAction
    {
        private readonly IOrderSimulationService _orderSimulationService;
        private readonly ITradeSimulationCalculator _tradeSimulationCalculator;
        private readonly Factories.Transactions.Interfaces.ITradeTransactionFactory _tradeTransactionFactory;

        private readonly object _lock;
        private CancellationTokenSource _cancellationTokenSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimulateTradeFromApiAction(
            IOrderSimulationService orderSimulationService,
            Factories.Transactions.Interfaces.ITradeTransactionFactory tradeTransactionFactory,
            ITradeSimulationCalculator tradeSimulationCalculator)
        {
            _orderSimulationService = orderSimulationService;
            _tradeTransactionFactory = tradeTransactionFactory;
            _tradeSimulationCalculator = tradeSimulationCalculator;
            _lock = new Object();
        }
        #region Overrides of GuardedResultAction

        protected override async Task<ITradeSimulation> ExecuteInternal(ITradeSimulationParams parameter, CancellationToken cancellationToken = default(CancellationToken))
        {
            IMarket price = parameter.MarketData;
            // A quantity is sent only for limit orders; for any other order it is null.
            decimal? quantity = parameter.IsLimitOrder ? parameter.OrderQuantity : null;
            Direction direction = parameter.Direction;

            // The market id is sent as a string, and the caller's cancellation token is forwarded
            // to the service call.
            var response = await _orderSimulationService.SimulateOrder(price.Id.ToString(), direction, quantity, cancellationToken);

            if (response == null)
            {
                return null;
            }

            // The factory receives both the raw response and the original parameters, so the
            // calculator works from the request as well as the service data.
            var transaction = _tradeTransactionFactory.CreateTradeSimulationTransaction(response, parameter);

            var tradeSimulation = _tradeSimulationCalculator.Calculate(transaction);

            return tradeSimulation;
        }

        #endregion
    }
}
