/*
 * Reads orders from the trades-and-orders endpoint and turns them into domain objects. Active
 * orders, V2 orders and single stop/limit orders go through the order-with-market factory, which
 * builds an aggregate of orders paired with their markets. V2 stop/limit history is mapped entry
 * by entry, with each entry's market fetched through the markets repository. Apart from the
 * injected dependencies, no state is held between calls.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public partial class OrdersRepository : IOrdersRepository
    {
        private readonly ITradesAndOrdersEndpoint _tradesAndOrdersEndpoint;
        private readonly IUserRepository _userRepository;
        private readonly IMarketsRepository _marketsRepository;
        /// <summary>
        /// Used both for plain Map calls and for From(...).AddParameters(...).AdaptToType calls,
        /// where a market is handed to the mapping as a runtime parameter keyed by nameof(IMarket).
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// The factory that pairs orders with market data; the field name differs from its type, so
        /// search by type when tracing uses.
        /// </summary>
        private readonly IOrderWithMarketFactory _activeOrdersAggregateFactory;

        #region ctor

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersRepository(ITradesAndOrdersEndpoint tradesAndOrdersEndpoint,
            IUserRepository userRepository,
            IMarketsRepository marketsRepository,
            IMapper mapper,
            IOrderWithMarketFactory activeOrdersAggregateFactory)
        {
            // Arguments are stored without null checks, so a missing dependency only fails when a
            // member first uses it.
            this._tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            this._userRepository = userRepository;
            this._marketsRepository = marketsRepository;
            this._mapper = mapper;
            this._activeOrdersAggregateFactory = activeOrdersAggregateFactory;
        }

        #endregion ctor

        /// <summary>
        /// Wraps the id in a one-element array so both overloads share the same aggregate path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<IActiveOrdersAggregate> GetActiveOrders(int tradingAccountId, int? maxResults = null, CancellationToken ct = default) =>
            GetActiveOrders(new[] { tradingAccountId }, maxResults, ct);

        /// <summary>
        /// One request per trading account; the orders of all accounts make one aggregate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IActiveOrdersAggregate> GetActiveOrders(int[] tradingAccountIds, int? maxResults = null, CancellationToken ct = default)
        {
            // All account requests run at once, and responses come back in the order of
            // tradingAccountIds. If any request fails, the await throws and no aggregate is built.
            // An empty array sends no requests and hands the factory an empty list.
            var responses = await Task.WhenAll(tradingAccountIds.Select(tradingAccountId => _tradesAndOrdersEndpoint.ListActiveOrders(
                new ListActiveOrdersRequestDTO { TradingAccountId = tradingAccountId, MaxResults = maxResults, IncludeOrders = true }, ct))).ConfigureAwait(false);
            // A response with null ActiveOrders counts as having none. For example, accounts with
            // 2 and 3 orders flatten into one list of 5.
            var activeOrders = responses.SelectMany(response => response.ActiveOrders ?? Array.Empty<ApiActiveOrderDTO>()).ToList();
            return await _activeOrdersAggregateFactory.ConvertToOrdersWithMarketAsync(activeOrders, ct).ConfigureAwait(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<IStopLimitOrderHistory>> GetStopLimitOrderHistory(int tradingAccountId, int maxResults = 50, CancellationToken ct = default)
        {
            var response = await _tradesAndOrdersEndpoint.ListStopLimitOrdersHistory(tradingAccountId, maxResults, ct).ConfigureAwait(false);
            // The history is mapped as returned, with no market lookup.
            return _mapper.Map<IList<IStopLimitOrderHistory>>(response.StopLimitOrderHistory);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<IStopLimitOrderHistory>> GetStopLimitOrderHistoryV2(int clientAccountId, int pageSize = 50, CancellationToken ct = default)
        {
            // V2 history is keyed by client account, not trading account, and pageSize is passed
            // through unchanged.
            var history = await _tradesAndOrdersEndpoint.GetOrderHistoryV2(
                new GetOrderHistoryV2RequestDTO { ClientAccountId = clientAccountId, PageSize = pageSize }, ct).ConfigureAwait(false);
            // Each entry with its market, as the open positions.
            var markets = (await _marketsRepository.GetMarketsByIds(history.Select(order => order.MarketId).Distinct().ToList(), ct).ConfigureAwait(false)).GetMarkets();
            // markets.First throws if the markets repository returned no market for an entry's
            // MarketId.
            return history.Select(order => _mapper.From(order).AddParameters(nameof(IMarket), markets.First(market => market.Id == order.MarketId)).AdaptToType<IStopLimitOrderHistory>()).ToList();
        }

        /// <summary>
        /// The order is looked up under the current client account; a stop/limit order is taken
        /// before a trade order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IOrder> GetOrder(int orderId, CancellationToken ct = default)
        {
            // The client account comes from the current user rather than from a parameter.
            var clientAccountId = _userRepository.GetUser().CurrentTradingAccount.ClientAccountId;
            var response = await _tradesAndOrdersEndpoint.GetOrder(orderId, clientAccountId, ct).ConfigureAwait(false);
            // A stop/limit order is wrapped as a one-element ApiActiveOrderDTO list so it gets its
            // market through the same factory as active orders. Single() expects exactly one order
            // in the resulting aggregate. Otherwise TradeOrder is mapped on its own, with no
            // market parameter.
            return response.StopLimitOrder != null ? (await _activeOrdersAggregateFactory.ConvertToOrdersWithMarketAsync(new[] { new ApiActiveOrderDTO { StopLimitOrder = response.StopLimitOrder } }, ct).ConfigureAwait(false)).GetSortedOrders().Single() : _mapper.Map<IOrder>(response.TradeOrder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IActiveOrdersAggregate> GetOrdersV2(int clientAccountId, CancellationToken ct = default)
        {
            var orders = await _tradesAndOrdersEndpoint.GetOrdersV2(clientAccountId, ct).ConfigureAwait(false);
            // The V2 orders go to the factory exactly as the endpoint returned them.
            return await _activeOrdersAggregateFactory.ConvertToOrdersWithMarketAsync(orders, ct).ConfigureAwait(false);
        }
    }
}
