/*
 * Turns trade-history DTOs, in either of two shapes, into ITradeHistory objects. It first loads
 * the markets for the trades' distinct market ids in one repository call. Then it sorts the trades
 * newest first, maps each one with Mapster and attaches its market. Both overloads follow the same
 * steps and differ only in DTO type and timestamp field.
 */
namespace FenvaRex.Domain.Adapter.Factories
{
    using MapsterMapper;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using SOLRIRO.FenvaRex.Common;
    using FenvaRex.Domain.Adapter.Factories.Interfaces;
    using FenvaRex.Domain.Models;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;
    using FenvaRex.Domain.Repositories.Interfaces;
    using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

    /// <inheritdoc />
    [SingleInstanceIoCRegistration(false)]
    public class TradeHistoryFactory : ITradeHistoryFactory
    {
        private readonly IMarketsRepository _marketsRepository;
        private readonly IMapper _mapper;

        /// <inheritdoc />
        public TradeHistoryFactory(IMarketsRepository marketsRepository, IMapper mapper)
        {
            _marketsRepository = marketsRepository;
            _mapper = mapper;
        }

        /// <inheritdoc />
        public async Task<IList<ITradeHistory>> CreateTradeHistory(ListTradeHistoryResponseDTO tradeHistoryDtos, CancellationToken ct)
        {
            // Distinct sends each id once, so trades on markets 5, 5 and 7 request [5, 7].
            // ConfigureAwait(false) lets the rest run off the captured context.
            IMarketsAggregate marketsAggregate = await _marketsRepository.GetMarketsByIds(tradeHistoryDtos.TradeHistory.Select(trade => trade.MarketId).Distinct().ToList(), ct).ConfigureAwait(continueOnCapturedContext: false);
            var markets = marketsAggregate.GetMarkets();
            // OrderByDescending is a stable sort, so trades with equal timestamps keep their input
            // order.
            var apiTradeHistoryDtos = tradeHistoryDtos.TradeHistory.OrderByDescending(trade => trade.CreatedDateTimeUTC).ToList();

            var tradeHistory = apiTradeHistoryDtos.Select(apiTradeHistoryDTO =>
            {
                // First throws InvalidOperationException when the repository returned no market
                // with this id. It scans the market list once per trade.
                var market = markets.First(market => market.Id == apiTradeHistoryDTO.MarketId);
                var tradeHistory = _mapper.Map<TradeHistory>(apiTradeHistoryDTO);
                // The market is set after mapping, so it replaces any Market value the mapper
                // produced.
                tradeHistory.Market = market;
                return (ITradeHistory)tradeHistory;
            }).ToList();

            return tradeHistory;
        }

        /// <inheritdoc />
        public async Task<IList<ITradeHistory>> CreateTradeHistory(IList<ApiTradeHistoryV2DTO> apiTradeHistoryV2Dtos, CancellationToken ct)
        {
            IMarketsAggregate marketsAggregate = await _marketsRepository.GetMarketsByIds(apiTradeHistoryV2Dtos.Select(trade => trade.MarketId).Distinct().ToList(), ct).ConfigureAwait(continueOnCapturedContext: false);
            var markets = marketsAggregate.GetMarkets();
            var orderedTradeHistoryV2Dtos =
                apiTradeHistoryV2Dtos.OrderByDescending(trade => trade.TradeDateTimeUtc).ToList();

            var tradeHistory = orderedTradeHistoryV2Dtos.Select(apiTradeHistoryV2Dto =>
            {
                // As in the other overload, a trade whose market was not returned makes First
                // throw.
                var market = markets.First(market => market.Id == apiTradeHistoryV2Dto.MarketId);
                var tradeHistory = _mapper.Map<TradeHistory>(apiTradeHistoryV2Dto);
                tradeHistory.Market = market;
                return (ITradeHistory)tradeHistory;
            }).ToList();

            return tradeHistory;
        }
    }
}
