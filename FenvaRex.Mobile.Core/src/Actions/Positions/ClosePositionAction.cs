/*
 * Closes the positions in an aggregate at the first market price that arrives after the action
 * starts. Execute stores the aggregate, clears the flag, creates a fresh completion source and
 * subscribes to the market's ValueChanged event, then awaits that source. The handler takes the
 * first non-null price change, places the closing orders at its bid and offer, and completes the
 * source with the orders or with the exception thrown. The fields carry one run's state from
 * Execute to the handler, and the lock keeps a second price change from starting another close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public partial class ClosePositionAction : GuardedResultAction<IPositionsAggregate, IEnumerable<ITradeOrder>>, IClosePositionAction
    {
        private readonly IPositionRepository _positionRepository;
        private readonly IClosePositionRequestFactory _closePositionRequestFactory;
        private readonly ITradingAccountsService _tradingAccountsService;
        /// <summary>
        /// Guards _marketHasLastValue, so two price changes raised on different threads cannot both
        /// pass the check and close the same positions twice.
        /// </summary>
        private readonly object _lockToAvoidingDoubleClosingTheSamePosition = new object();
        /// <summary>
        /// Set by the first usable price change and cleared by each Execute; while true, later
        /// price changes are ignored.
        /// </summary>
        private bool _marketHasLastValue = false;
        /// <summary>
        /// Completed only by MarketOnValueChanged; Execute returns whatever it is completed with.
        /// </summary>
        private TaskCompletionSource<IEnumerable<ITradeOrder>> _tcs;
        private IPositionsAggregate _positionsAggregate;

        public ClosePositionAction(IPositionRepository positionRepository,
            IClosePositionRequestFactory closePositionRequestFactory, ITradingAccountsService tradingAccountsService)
        {
            _positionRepository = positionRepository;
            _closePositionRequestFactory = closePositionRequestFactory;
            _tradingAccountsService = tradingAccountsService;
        }

        /// <summary>
        /// Waits for the market's next price, closes the aggregate's positions at it and returns
        /// the orders that closed them.
        /// </summary>
        protected override async Task<IEnumerable<ITradeOrder>> Execute(IPositionsAggregate parameter, CancellationToken cancellationToken = default)
        {
            _positionsAggregate = parameter;
            // Cleared before subscribing so that a reused instance reacts to the next price again.
            _marketHasLastValue = false;
            _tcs = new TaskCompletionSource<IEnumerable<ITradeOrder>>();

            // Subscribed only after _tcs exists, because the handler completes _tcs and may run as
            // soon as the market raises the event.
            parameter.Market.ValueChanged += MarketOnValueChanged;
            try
            {
                return await _tcs.Task;
            }
            finally
            {
                // Runs on success and on exception, so price changes that arrive after the close
                // no longer reach the handler.
                parameter.Market.ValueChanged -= MarketOnValueChanged;
            }
        }

        /// <summary>
        /// Positions held in one direction close with one order in the opposite direction; a
        /// hedged aggregate closes each side with its own order.
        /// </summary>
        private async Task ClosePositionTaskAsync(IPositionsAggregate positionsAggregate, long[] positionsIds, decimal quantity,
            Direction direction, int tradingAccountId, List<ITradeOrder> tradeOrders, PriceChange price)
        {
            // When every position is on one side, one order closes them all, using the aggregate's
            // total quantity and its close direction.
            if (positionsAggregate.IsOneDirection)
            {
                tradeOrders.Add(await ClosePositions(positionsAggregate.Market, positionsIds, quantity, direction, tradingAccountId, price));
                return;
            }

            // Buy positions are closed with a Sell and sell positions with a Buy, each side with
            // its own summed quantity. For example, buys of 2 and 3 and one sell of 4 give a Sell
            // order for 5, then a Buy order for 4, placed one after the other.
            foreach (var (positions, closeDirection) in new[] { (positionsAggregate.GetBuyPositions(), Direction.Sell), (positionsAggregate.GetSellPositions(), Direction.Buy) })
            {
                tradeOrders.Add(await ClosePositions(positionsAggregate.Market, positions.Select(p => p.OrderId).ToArray(),
                    positions.Sum(p => p.Quantity.Value), closeDirection, tradingAccountId, price));
            }
        }

        /// <summary>
        /// Each long id is cast to int for the request, and the price change supplies the bid,
        /// offer and audit id of the close.
        /// </summary>
        private Task<ITradeOrder> ClosePositions(IMarket market, long[] positionsIds, decimal quantity, Direction direction, int tradingAccountId, PriceChange price) =>
            _positionRepository.ClosePosition(_closePositionRequestFactory.Create(market, direction, positionsIds.Select(id => (int)id).ToArray(),
                quantity, price.Bid, price.Offer, tradingAccountId, null, price.AuditId));

        /// <summary>
        /// Event handlers return void, so the close result reaches Execute only through _tcs.
        /// </summary>
        private async void MarketOnValueChanged(object sender, PriceChange e)
        {
            // The first price change that arrives is the value the positions are closed at.
            bool hasLastValue = e != null;
            lock (_lockToAvoidingDoubleClosingTheSamePosition)
            {
                // Some earlier price change already started the close for this run.
                if (_marketHasLastValue) return;

                // A null price change leaves the flag unset, so the next real price can still
                // trigger the close.
                if (hasLastValue != true) return;

                _marketHasLastValue = true;
            }


            // Read after the lock is released, so the repository calls below do not run while
            // other price changes are blocked.
            var positionsIds = _positionsAggregate.Positions.Select(p => p.OrderId).ToArray();
            var quantity = _positionsAggregate.Quantity.Value;
            var direction = _positionsAggregate.CloseOrderDirection;
            var tradeOrders = new List<ITradeOrder>();

            // A close that fails below (no trading account of the market's kind among them) is passed to the awaiting task.
            try
            {
                var tradingAccountId = _tradingAccountsService.GetTradingAccountIdFor(_positionsAggregate.Market.MarketSettingsType);
                await ClosePositionTaskAsync(_positionsAggregate, positionsIds, quantity, direction, tradingAccountId, tradeOrders, e);

                // Completing the task resumes Execute, which then unsubscribes from the market.
                _tcs.SetResult(tradeOrders);
            }
            catch (Exception exception)
            {
                _tcs.SetException(exception);
            }
        }
    }
}
