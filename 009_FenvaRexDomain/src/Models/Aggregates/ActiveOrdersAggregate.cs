using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Models.Aggregates
{
    /// <summary>
    /// Tracks a client's open orders and positions and keeps position margins current from trade
    /// margin change notifications. The lists are plain List instances with no locking, so callers
    /// must not change them from several threads at once.
    /// </summary>
    internal class ActiveOrdersAggregate : IActiveOrdersAggregate
    {
        /// <summary>
        /// Passed to the time span provider together with the subscriber count to work out how long
        /// to wait before a margin change is applied.
        /// </summary>
        private const int SubscriptionDelayMultiplier = 2;

        /// <summary>
        /// Holds the latest margin change per market id. It is read when a new source of truth is
        /// set, so that fresh aggregates get the margins already received.
        /// </summary>
        private readonly ConcurrentDictionary<long, TradeMarginChange> _tradeMarginChangeCache;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly IUserRepository _userRepository;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly IActiveOrdersAggregateTradeMarginSubscription _tradeMarginSubscription;
        private readonly IList<IOrder> _orders;
        private readonly IList<IPosition> _positions;
        private readonly ITaskFactory _taskFactory;
        private bool _isSubscribedForPositionsChanges;
        private IList<IPositionsAggregate> _cachedPositionsAggregate;
        private IPositionsAggregate _sourceOfTruthPositionAggregate;


        public ActiveOrdersAggregate(ITradeMarginChangesSubscriptionManager tradeMarginChangesSubscriptionManager,
                                     IPositionsAggregateFactory positionsAggregateFactory,
                                     IUserRepository userRepository,
                                     ITimeSpanProvider timeSpanProvider,
                                     ITaskFactory taskFactory)
        {
            _taskFactory = taskFactory;
            _positionsAggregateFactory = positionsAggregateFactory;
            _userRepository = userRepository;
            _timeSpanProvider = timeSpanProvider;
            // The subscription is created and hooked up at construction.
            // UnsubscribeForTradeMarginSubscription disposes it, so the aggregate cannot subscribe
            // again after that.
            _tradeMarginSubscription =
                tradeMarginChangesSubscriptionManager.CreateNewActiveOrdersAggregateTradeMarginSubscription();
            _tradeMarginSubscription.OnValueChanged +=
                TradeMarginSubscriptionOnValueChanged;
            _orders = new List<IOrder>();
            _positions = new List<IPosition>();
            _tradeMarginChangeCache = new ConcurrentDictionary<long, TradeMarginChange>();
        }

        public IPositionsAggregate SourceOfTruthPositionAggregate
        {
            get { return _sourceOfTruthPositionAggregate; }

            // Copies cached margins onto the new aggregate's positions before publishing it, so
            // readers never see the new aggregate without those margins. A null value clears it.
            private set
            {
                if (value != null)
                {
                    foreach (IPosition position in value.Positions)
                    {
                        long id = position.MarketId;
                        TradeMarginChange changeNotification;
                        if (_tradeMarginChangeCache.TryGetValue(id, out changeNotification))
                            position.Margin = changeNotification.Margin;
                    }
                }

                _sourceOfTruthPositionAggregate = value;
            }
        }

        public bool HasAnyOpenPositions
        {
            get { return _positions.Count > 0; }
        }

        /// <summary>
        /// Only counts are compared here. A cache is treated as valid even if positions were
        /// swapped for the same number of others.
        /// </summary>
        private bool IsCacheValid
        {
            get
            {
                return _cachedPositionsAggregate != null
                       && _cachedPositionsAggregate.Count == _positions.Count;
            }
        }

        public void InvokeValueChange(TradeMarginChange change)
        {
            _tradeMarginSubscription.InvokeSynchronousValueChanged(change);
        }

        public void SubscribeForTradeMarginSubscription()
        {
            _tradeMarginSubscription.SubscribeForTradeMarginContainers();
        }

        public void UnsubscribeForTradeMarginSubscription()
        {
            _tradeMarginSubscription.UnsubscribeForTradeMarginContainers();
            _tradeMarginSubscription.Dispose();
        }

        public void SubscribeForPositionsChanges()
        {
            foreach (IPosition position in _positions)
                position.Market.QuotesDelayed += position.SubscribeForQuotes();

            _isSubscribedForPositionsChanges = true;
        }

        public void UnsubscribeForPositionsChanges()
        {
            foreach (IPosition position in _positions)
                position.Market.QuotesDelayed -= position.UnsubscribeForQuotes();

            _isSubscribedForPositionsChanges = false;
        }

        public void AddOrder(IOrder order)
        {
            _orders.Add(order);
            SetSourceOfTruth();
        }

        public void AddPosition(IPosition position)
        {
            _positions.Add(position);
            // Positions added after subscribing must be hooked up too, otherwise they would miss
            // quote updates.
            if (_isSubscribedForPositionsChanges)
                position.Market.QuotesDelayed += position.SubscribeForQuotes();

            ClearCache();
            SetSourceOfTruth();
        }

        public void AddPositions(IEnumerable<IPosition> positions)
        {
            foreach (IPosition position in positions)
            {
                _positions.Add(position);
                if (_isSubscribedForPositionsChanges)
                    position.Market.QuotesDelayed += position.SubscribeForQuotes();

                // The cache is cleared and the aggregate rebuilt once for every position, so
                // adding N positions builds N aggregates.
                ClearCache();
                SetSourceOfTruth();
            }
        }

        public void ClearPositions()
        {
            foreach (IPosition position in _positions)
            {
                // Each position is detached before it is disposed, so the market event keeps no
                // handler pointing at a disposed position.
                if (_isSubscribedForPositionsChanges)
                    position.Market.QuotesDelayed -= position.UnsubscribeForQuotes();

                position.Dispose();
            }

            _positions.Clear();

            ClearCache();
            
            // With no positions left, this sets the source of truth to null.
            SetSourceOfTruth();
        }

        private void RefreshCache()
        {
            if (IsCacheValid)
                return;

            List<IGrouping<long, IPosition>> query =
                (from position in _positions
                    group position by position.MarketId
                    into g
                    select g).ToList();

            var newCache = new List<IPositionsAggregate>();
            int marketCount = query.Count();
            // Markets are grouped five at a time. For example, 12 markets give groups of 5, 5 and
            // 2, and the index goes 0, 5, 10, 12.
            for (int index = 0; index < marketCount;)
            {
                const int marketsPerAggregate = 5;
                IGrouping<long, IPosition>[] attachedMarkets =
                    query.Skip(index)
                        .Take(marketsPerAggregate)
                        .ToArray();

                List<IPosition> positionsAttachedToMarkets =
                    attachedMarkets.SelectMany(position => position.Select(x => x)).ToList();

                _positionsAggregateFactory.CacheAggregate(positionsAttachedToMarkets);
                index = index + attachedMarkets.Count();
            }

            // newCache is never filled, so the stored list is empty.
            _cachedPositionsAggregate = newCache;
        }

        private void SetSourceOfTruth()
        {
            if (!_positions.Any())
            {
                SourceOfTruthPositionAggregate = null;
                return;
            }

            IPositionsAggregate positionsAggregate =
                _positionsAggregateFactory.CreateAggregate(_positions);

            SourceOfTruthPositionAggregate = positionsAggregate;

            // Margin is recalculated only when the markets changed. The task is not awaited, so
            // any exception it throws is not seen here.
            if (positionsAggregate.MarketsHaveChanged)
                _ = CalculateMarginAsync(positionsAggregate);

            async Task CalculateMarginAsync(IPositionsAggregate positionsAggregate)
            {
                await positionsAggregate.GenerateConstraintsAsync();
                await _userRepository.RetrievePricesForMarginCalculations(null, null);
                positionsAggregate.CalculateMargin();
            }
        }

        private void ClearCache()
        {
            _tradeMarginChangeCache.Clear();
        }

        /// <summary>
        /// This is async void, so exceptions thrown here, including the missing-market check, are
        /// not passed back to whoever raised the event.
        /// </summary>
        private async void TradeMarginSubscriptionOnValueChanged(object sender,
                                                                 TradeMarginChange tradeMarginChange)
        {
            if (tradeMarginChange.Market == null)
                throw new InvalidOperationException("TradeMarginChange must have a market");

            var updateObsoleteCurrencyConstraints = new EventHandler<EventArgs>((innerSender, args) =>
            {
                if (innerSender is IMarketSizeBand)
                {
                    InvokeValueChange(tradeMarginChange);
                }
            });

            IMarket market = tradeMarginChange.Market;
            // When constraints can still be updated, the change is put off until the market
            // receives its latest constraints. It is then re-raised only if the sender is a size
            // band. The handler is never removed.
            if (market.CanConstaintsBeUpdated)
            {
                market.ReceivedLatestMarketConstraints += updateObsoleteCurrencyConstraints;
                return;
            }

            // For currency markets, or markets that must calculate constraints, the margin is
            // applied straight to the first matching position without any delay. Option markets
            // are skipped.
            if (CurrencyConstraintsAreApplicable(market))
            {
                foreach (IPosition position in _positions)
                {
                    if (tradeMarginChange.Market.MarketInfo.OptionMarket.HasValue)
                        continue;

                    if (position.MarketId != tradeMarginChange.MarketId)
                        continue;

                    position.Market.UpdateConstraintWithNotionalValues();
                    position.Margin = tradeMarginChange.Margin;
                    return;
                }
            }

            if (tradeMarginChange.TradeMarginComparisonResult == TradeMarginComparisonResult.SameMargin)
                return;

            foreach (IPosition position in _positions)
            {
                if (position.MarketId != tradeMarginChange.MarketId)
                    continue;

                await position.Market.MarketSizeBandsChangesResolver.WaitUntilCurrenciesHaveBeenUpdated();

                // An unchanged margin ends the whole handler, including the source of truth
                // refresh.
                if (position.Margin.HasValue
                    && position.Margin.Value == tradeMarginChange.Margin)
                    return;

                //Always wait for a bit in case its a one off change.
                int scalar = _userRepository.GetSubscriberCountForCurrencies();
                int delay = _timeSpanProvider.GetMultiplier(scalar,
                                                            SubscriptionDelayMultiplier);

                // A zero delay is used when prices were already checked in this request cycle, so
                // the change is applied at once.
                if (_userRepository.WasUpdatePricesForMarginCalculationsCheckedInRequestCycle())
                    delay = 0;

                await _taskFactory.Delay(delay);

                // The change is cached before it is re-raised, so a rebuilt source of truth picks
                // up this margin.
                _tradeMarginChangeCache[position.MarketId] = tradeMarginChange;
                InvokeValueChange(tradeMarginChange);
            }
            
            SetSourceOfTruth();

            bool CurrencyConstraintsAreApplicable(IMarket year)
                => tradeMarginChange.Market.MarketInfo.IsCurrency 
                   || year.ConstraintsMustBeCalculated;
        }
    }
}
