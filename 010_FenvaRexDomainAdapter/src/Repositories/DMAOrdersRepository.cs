using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Extensions;
using SOLRIRO.FenvaRex.Endpoints.DMA;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Caching.Memory;
using FenvaRex.Domain.Adapter.Extensions;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    public partial class DMAOrdersRepository : IDMAOrdersRepository
    {
        private readonly IDMAEndpoint _dmaEndpoint;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrdersRepository(IDMAEndpoint dmaEndpoint, IMarketsRepository marketsRepository, IMapper mapper)
        {
            _dmaEndpoint = dmaEndpoint;
            _marketsRepository = marketsRepository;
            _mapper = mapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IActiveOrdersAggregate> GetActiveOrders(int tradingAccountId, CancellationToken ct = default)
        {
            ct.ThrowIfCancellationRequested();
            DMAOrdersResponseDTO dmaOrders = await _dmaEndpoint.GetActiveOrders(tradingAccountId, ct);

            // Markets are fetched only when orders came back, so an empty reply costs no second
            // call and returns null.
            if (dmaOrders?.ExecutionReports != null)
            {
                IMarketsAggregate info = await _marketsRepository.GetMarketsIgnoreIndexesWithCacheAsync(ct);

                // Market info is passed in so each order can carry its instrument summary name.
                return dmaOrders.MapWithInstrumentSummaryNames(info, _mapper);
            }

            return null;
        }

        /// <summary>
        /// Worked example: on a UTC date one year back from now plus one hour, so an order date a
        /// full year ago is already outside the window.
        /// </summary>
        public DateTime MaximumPastDateForHistoricalOrders => DateTime.UtcNow.AddYears(-1).AddHours(1);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<IStopLimitOrderHistory>> GetHistoricalOrders(int tradingAccountId, DateTime from, CancellationToken ct = default)
        {
            // With a DMA, we can go back up to a year
            if (from < MaximumPastDateForHistoricalOrders)
                ThrowExceptionForNotSupportedHistoricalDate();

            // The date check above runs first, so a request older than the limit throws before any
            // network call.
            DMAOrdersResponseDTO dmaOrders = await _dmaEndpoint.GetHistoricalOrders(tradingAccountId, new DateTimeOffset(from.ToUniversalTime()).ToUnixTimeMilliseconds(), ct);

            if (dmaOrders?.ExecutionReports != null)
            {
                IMarketsAggregate info = await _marketsRepository.GetMarketsIgnoreIndexesWithCacheAsync(ct);
                var markets = info.Markets;

                // Orders are mapped first and then filled with the precision of their markets, so
                // prices display with the market's decimal places.
                var orders = _mapper.Map<IList<IStopLimitOrderHistory>>(dmaOrders.ExecutionReports);
                return FillHistoricalOrdersWithMarketPrecision(orders, markets);
            }

            // A missing reply or order list gives null, not an empty list.
            return null;
        }
    }
}
