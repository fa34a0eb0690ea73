/*
 * Keeps the orders and open positions of one holder and turns incoming trade margin changes into
 * updated profit and loss on those positions. The constructor creates a margin subscription and
 * wires TradeMarginSubscriptionOnValueChanged to it, so margin events are handled from
 * construction on. Each add or clear of positions rebuilds a single aggregate over all positions,
 * the source of truth, whose setter replays the margin cache onto its positions. A margin change
 * for a held order is applied at once on spot FX markets, or else stored in the cache after a
 * delay and applied when the source of truth is rebuilt. Quote updates reach positions only after
 * SubscribeForPositionsChanges, and UnsubscribeForTradeMarginSubscription also disposes the one
 * subscription made in the constructor.
 */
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
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Models.Aggregates
{
    internal class ActiveOrdersAggregate : IActiveOrdersAggregate
    {
        /// <summary>
        /// Times the subscription delay, to work out how long to wait before a margin change is
        /// applied.
        /// </summary>
        private const int SubscriptionDelayMultiplier = 2;

        /// <summary>
        /// Holds the latest margin change per position (its order id). It is read when a new source of truth is
        /// set, so that fresh aggregates get the margins already received.
        /// </summary>
        private readonly ConcurrentDictionary<long, TradeMarginChange> _tradeMarginChangeCache;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly IUserRepository _userRepository;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly IActiveOrdersAggregateTradeMarginSubscription _tradeMarginSubscription;
        private readonly ITradeMarginChangesSubscriptionManager _tradeMarginChangesSubscriptionManager;
        private readonly IList<IOrder> _orders;
        private readonly IList<IPosition> _positions;
        private readonly ITaskFactory _taskFactory;
        /// <summary>
        /// Set by SubscribeForPositionsChanges and cleared by UnsubscribeForPositionsChanges; while
        /// true, positions added later are given the quote handler too.
        /// </summary>
        private bool _isSubscribedForPositionsChanges;
        /// <summary>
        /// Written only by RefreshCache, which fills it with aggregates of up to five markets each.
        /// </summary>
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
            _tradeMarginChangesSubscriptionManager = tradeMarginChangesSubscriptionManager;
            // The subscription is created once per instance; no other code here replaces it after
            // UnsubscribeForTradeMarginSubscription disposes it.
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

            private set
            {
                // A null aggregate means no positions are held, so there is nothing to replay
                // margins onto.
                if (value != null)
                {
                    foreach (IPosition position in value.Positions)
                    {
                        long id = position.OrderId;
                        TradeMarginChange changeNotification;
                        // For example, if the cache holds a change for order 42, the position with
                        // OrderId 42 recalculates its profit and loss from it; positions with no
                        // cached change are left as they are.
                        if (_tradeMarginChangeCache.TryGetValue(id, out changeNotification))
                            position.UpdateProfitAndLoss(changeNotification);
                    }
                }

                _sourceOfTruthPositionAggregate = value;
            }
        }

        public bool HasAnyOpenPositions
        {
            get { return _positions.Count > 0; }
        }

        private bool IsCacheValid
        {
            get
            {
                // Counts the aggregates and compares them with the number of positions, not
                // markets, and is false before RefreshCache first runs.
                return _cachedPositionsAggregate != null
                       && _cachedPositionsAggregate.Count == _positions.Count;
            }
        }

        /// <summary>
        /// Orders with the newest first.
        /// </summary>
        public IList<IOrder> GetSortedOrders()
        {
            // ToList builds a new list, so a caller reordering or editing the result leaves
            // _orders unchanged.
            return _orders.OrderByDescending(order => order.CreatedAt).ToList();
        }

        /// <summary>
        /// One positions aggregate per market.
        /// </summary>
        public IList<IPositionsAggregate> GetPositions()
        {
            // A new set of aggregates is built on every call, one per distinct market id, each
            // holding only that market's positions.
            return _positions.GroupBy(position => position.Market.Id)
                .Select(group => _positionsAggregateFactory.Create(group.ToList()))
                .ToList();
        }

        public Task GetLatestValuesForPositions()
        {
            return _taskFactory.CreateAndRun(() =>
            {
                // Iterates a copy of the list, so positions added while the task runs do not break
                // the loop.
                foreach (IPosition position in _positions.ToList())
                    position.UpdateProfitAndLoss();
            });
        }

        public bool IsSubscriptionEquivalent(IActiveOrdersAggregate entity)
        {
            // Any non-null aggregate counts as equivalent to this one, whatever its orders or
            // positions.
            return entity != null;
        }

        public void InvokeValueChange(TradeMarginChange change)
        {
            _tradeMarginSubscription.InvokeSynchronousValueChanged(change);
        }

        public void SubscribeForTradeMarginSubscription()
        {
            // Containers are subscribed before this aggregate is registered with the manager; the
            // unsubscribe method below undoes the two steps in reverse.
            _tradeMarginSubscription.SubscribeForTradeMarginContainers();
            _tradeMarginChangesSubscriptionManager.Subscribe(this);
        }

        public void UnsubscribeForTradeMarginSubscription()
        {
            // Dispose comes last, after the manager and containers have let go of the
            // subscription.
            _tradeMarginChangesSubscriptionManager.Unsubscribe(this);
            _tradeMarginSubscription.UnsubscribeForTradeMarginContainers();
            _tradeMarginSubscription.Dispose();
        }

        public void SubscribeForPositionsChanges()
        {
            // Each position must implement ISubscription<IMarket, PriceChange>, or the cast
            // throws; calling this twice attaches the handler twice, so each quote would
            // recalculate twice.
            foreach (IPosition position in _positions)
                ((ISubscription<IMarket, PriceChange>)position).ValueChanged += PositionOnQuoteChanged;

            _isSubscribedForPositionsChanges = true;
        }

        public void UnsubscribeForPositionsChanges()
        {
            foreach (IPosition position in _positions)
                ((ISubscription<IMarket, PriceChange>)position).ValueChanged -= PositionOnQuoteChanged;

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
            // Only attached when already subscribed, so a later UnsubscribeForPositionsChanges
            // finds the handler on every position.
            if (_isSubscribedForPositionsChanges)
                ((ISubscription<IMarket, PriceChange>)position).ValueChanged += PositionOnQuoteChanged;

            // Any added position drops every cached margin change, so the rebuilt source of truth
            // starts with no margins to replay.
            ClearCache();
            SetSourceOfTruth();
        }

        public void AddPositions(IEnumerable<IPosition> positions)
        {
            foreach (IPosition position in positions)
            {
                _positions.Add(position);
                if (_isSubscribedForPositionsChanges)
                    ((ISubscription<IMarket, PriceChange>)position).ValueChanged += PositionOnQuoteChanged;

                // Here the margin cache is cleared and the source of truth rebuilt once per
                // position added, not once per call.
                ClearCache();
                SetSourceOfTruth();
            }
        }

        public void ClearPositions()
        {
            foreach (IPosition position in _positions)
            {
                // Each position is detached before it is dropped, so no quote subscription stays
                // open for a position no longer held.
                if (_isSubscribedForPositionsChanges)
                    ((ISubscription<IMarket, PriceChange>)position).ValueChanged -= PositionOnQuoteChanged;
            }

            // After the list is emptied, SetSourceOfTruth below finds no positions and sets the
            // source of truth to null.
            _positions.Clear();

            ClearCache();
            
            SetSourceOfTruth();
        }

        private void RefreshCache()
        {
            if (IsCacheValid)
                return;

            // Groups keep the order in which each market first appears in _positions.
            List<IGrouping<long, IPosition>> query =
                (from position in _positions
                    group position by (long)position.Market.Id
                    into g
                    select g).ToList();

            var newCache = new List<IPositionsAggregate>();
            int marketCount = query.Count();
            // The index moves on by the number of groups actually taken; with 12 markets the
            // aggregates hold 5, 5 and 2 markets.
            for (int index = 0; index < marketCount;)
            {
                const int marketsPerAggregate = 5;
                IGrouping<long, IPosition>[] attachedMarkets =
                    query.Skip(index)
                        .Take(marketsPerAggregate)
                        .ToArray();

                List<IPosition> positionsAttachedToMarkets =
                    attachedMarkets.SelectMany(position => position.Select(x => x)).ToList();

                newCache.Add(_positionsAggregateFactory.Create(positionsAttachedToMarkets));
                index = index + attachedMarkets.Count();
            }

            _cachedPositionsAggregate = newCache;
        }

        private void SetSourceOfTruth()
        {
            // An empty position list yields null rather than an empty aggregate, which also skips
            // the margin replay in the setter.
            if (!_positions.Any())
            {
                SourceOfTruthPositionAggregate = null;
                return;
            }

            // The factory is handed the live _positions list rather than a copy.
            IPositionsAggregate positionsAggregate =
                _positionsAggregateFactory.Create(_positions);

            SourceOfTruthPositionAggregate = positionsAggregate;
        }

        private void ClearCache()
        {
            // Clears only the stored margin changes; _cachedPositionsAggregate is not touched.
            _tradeMarginChangeCache.Clear();
        }

        /// <summary>
        /// This is async void, so exceptions thrown here are not passed back to whoever raised the
        /// event. A change for a market that no held position is on is ignored.
        /// </summary>
        private async void TradeMarginSubscriptionOnValueChanged(object sender,
                                                                 TradeMarginChange tradeMarginChange)
        {
            // The market is taken from the first held position on that market id.
            IMarket market = _positions.FirstOrDefault(position => position.Market.Id == tradeMarginChange.MarketId)?.Market;
            if (market == null)
                return;

            // For currency markets the margin is applied straight to the first matching position
            // without any delay. Option markets are skipped.
            if (CurrencyConstraintsAreApplicable(market))
            {
                foreach (IPosition position in _positions)
                {
                    if (market.MarketType == MarketType.Option)
                        continue;

                    if (position.OrderId != tradeMarginChange.OrderId)
                        continue;

                    // Applied straight away with no delay, and returning here also skips the
                    // source-of-truth rebuild; if no position has the change's order id, the
                    // general path below runs instead.
                    position.UpdateProfitAndLoss(tradeMarginChange);
                    return;
                }
            }

            foreach (IPosition position in _positions)
            {
                if (position.OrderId != tradeMarginChange.OrderId)
                    continue;

                // A margin equal to the position's last one is dropped: nothing is cached and the
                // source of truth is not rebuilt.
                if (position.LastValue != null
                    && position.LastValue.Margin.Value == tradeMarginChange.MarginRequirementConverted)
                    return;

                //Always wait for a bit in case its a one off change.
                int delay = (int)_timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay).TotalMilliseconds
                            * SubscriptionDelayMultiplier;

                // With a subscription delay of 500 ms the wait is 500 × 2 = 1000 ms before the
                // change is stored.
                await _taskFactory.Delay(delay);

                // Stored under the order id, which keeps only the latest change per order, so the
                // rebuild at the end can replay it onto the new aggregate's positions.
                _tradeMarginChangeCache[position.OrderId] = tradeMarginChange;
                InvokeValueChange(tradeMarginChange);
            }
            
            // Rebuilding here makes the setter apply every cached margin, including the one just
            // stored, to the positions in the new aggregate.
            SetSourceOfTruth();

            // Only spot FX markets take the immediate path above.
            bool CurrencyConstraintsAreApplicable(IMarket year)
                => year.IsSpotFX;
        }

        /// <summary>
        /// Recalculates the position's profit and loss from its market's new quote.
        /// </summary>
        private static void PositionOnQuoteChanged(object sender, PriceChange priceChange)
        {
            ((IPosition)sender).UpdateProfitAndLoss();
        }
    }
}
