/*
 * Reads positions from the trades-and-orders endpoint and maps the response DTOs to IPosition with
 * Mapster. The single-position and open-position reads take the client account from the current
 * user's trading account. They also fetch the matching market by id and pass it to the mapper as
 * an IMarket parameter. The V2 read takes the client account from the caller and maps the response
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration(false)]
    public partial class PositionsRepository : IPositionsRepository
    {
        /// <summary>
        /// Lazy, so the endpoint is only resolved at the first call that reads .Value.
        /// </summary>
        private readonly Lazy<ITradesAndOrdersEndpoint> _tradesAndOrdersEndpoint;
        private readonly IUserRepository _userRepository;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IMapper _mapper;
        private readonly IOrderWithMarketFactory _orderWithMarketFactory;

        #region ctor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionsRepository(
            Lazy<ITradesAndOrdersEndpoint> tradesAndOrdersEndpoint,
            IUserRepository userRepository,
            IMarketsRepository marketsRepository,
            IMapper mapper,
            IOrderWithMarketFactory orderWithMarketFactory)
        {
            this._tradesAndOrdersEndpoint = tradesAndOrdersEndpoint;
            this._userRepository = userRepository;
            this._marketsRepository = marketsRepository;
            this._mapper = mapper;
            this._orderWithMarketFactory = orderWithMarketFactory;
        }

        #endregion ctor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IPosition> GetPosition(int orderId, CancellationToken ct = default)
        {
            // Reads the current user's account, so the user repository must already have a user
            // with a current trading account.
            var clientAccountId = _userRepository.GetUser().CurrentTradingAccount.ClientAccountId;
            var response = await _tradesAndOrdersEndpoint.Value.GetOrder(orderId, clientAccountId, ct).ConfigureAwait(false);
            // When the order is missing, null is returned without any market lookup. Otherwise the
            // market is awaited first and handed to the mapping configuration under the name
            // "IMarket".
            return response.TradeOrder == null ? null : _mapper.From(response.TradeOrder)
                .AddParameters(nameof(IMarket), await _marketsRepository.GetMarketById(response.TradeOrder.MarketId, ct).ConfigureAwait(false)).AdaptToType<IPosition>();
        }

        /// <summary>
        /// The open positions are listed per client account; those of the asked trading account
        /// are kept, at most maxResults of them, each with its market.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<IPosition>> GetOpenPositions(int tradingAccountId, int? maxResults = null, CancellationToken ct = default)
        {
            var clientAccountId = _userRepository.GetUser().CurrentTradingAccount.ClientAccountId;
            var response = await _tradesAndOrdersEndpoint.Value.ListOpenPositions(clientAccountId, ct).ConfigureAwait(false);
            // A null position list from the server becomes empty. The account filter is deferred
            // and only runs when the list is built below.
            var openPositions = (response.OpenPositions ?? (IList<SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOpenPositionDTO>)new List<SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response.ApiOpenPositionDTO>())
                .Where(position => position.TradingAccountId == tradingAccountId);
            // Take is applied after the account filter, so maxResults counts only matching
            // positions. For example, 5 open positions with 3 on this account and maxResults 2
            // yield 2.
            if (maxResults.HasValue)
                openPositions = openPositions.Take(maxResults.Value);
            var list = openPositions.ToList();
            // Market ids are deduplicated, so each market is requested once even when several
            // positions share it.
            var markets = (await _marketsRepository.GetMarketsByIds(list.Select(position => position.MarketId).Distinct().ToList(), ct).ConfigureAwait(false)).GetMarkets();
            // Each position is paired with its market by id. First throws if the markets call
            // returned no market with that id.
            return list.Select(position => _mapper.From(position).AddParameters(nameof(IMarket), markets.First(market => market.Id == position.MarketId)).AdaptToType<IPosition>()).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<IPosition>> GetPositionsV2(int clientAccountId, int? maxResults = null, CancellationToken ct = default)
        {
            // Unlike the other reads, there is no user lookup or local account filter here. The
            // account and limit go to the server, and a null maxResults leaves Limit null.
            var positions = await _tradesAndOrdersEndpoint.Value.GetPositionsV2(
                new GetPositionsV2RequestDTO { ClientAccountId = clientAccountId, Limit = maxResults }, ct).ConfigureAwait(false);
            // The whole response is mapped in one call, with no market parameter passed to the
            // mapper.
            return _mapper.Map<IList<IPosition>>(positions);
        }
    }
}
