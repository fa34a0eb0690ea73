/*
 * Fetches a trading account's active and historical orders from the DMA endpoint and turns the
 * returned execution reports into domain objects. Active orders are built one report at a time,
 * each after awaiting its market from the markets repository. They are then wrapped in an
 * active-orders aggregate with no positions. Historical orders are limited to a window of about
 * one year, checked before any request, and mapped as a whole by Mapster. Both methods return null
 * rather than an empty result when the response or its report list is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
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
        private readonly IDMAOrderFactory _dmaOrderFactory;
        private readonly IActiveOrdersFactory _activeOrdersFactory;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrdersRepository(IDMAEndpoint dmaEndpoint, IMarketsRepository marketsRepository, IMapper mapper,
            IDMAOrderFactory dmaOrderFactory, IActiveOrdersFactory activeOrdersFactory, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _dmaEndpoint = dmaEndpoint;
            _marketsRepository = marketsRepository;
            _mapper = mapper;
            _dmaOrderFactory = dmaOrderFactory;
            _activeOrdersFactory = activeOrdersFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IActiveOrdersAggregate> GetActiveOrders(int tradingAccountId, CancellationToken ct = default)
        {
            // Throws before any request is sent if the caller has already cancelled.
            ct.ThrowIfCancellationRequested();
            DMAOrdersResponseDTO dmaOrders = await _dmaEndpoint.GetActiveOrders(tradingAccountId, ct);

            if (dmaOrders?.ExecutionReports != null)
            {
                // Each order carries its market.
                var orders = new List<IOrder>();
                // Markets are fetched one after another, one await per report, so order order
                // follows report order and a failed market lookup fails the whole call.
                foreach (var report in dmaOrders.ExecutionReports)
                    orders.Add(CreateOrder(await _marketsRepository.GetMarketById(report.MarketId, ct), report));
                // DMA responses carry only orders here, so the aggregate gets an empty position
                // list.
                return _activeOrdersFactory.Create(orders, new List<IPosition>());
            }

            // Callers must handle null, which means the response or its report list was missing;
            // an empty report list still yields an empty aggregate.
            return null;
        }

        /// <summary>
        /// One year back plus one hour, e.g. at 12:00 UTC the limit is 13:00 UTC on the same date a
        /// year ago, so a from exactly one year back is rejected.
        /// </summary>
        public DateTime MaximumPastDateForHistoricalOrders => DateTime.UtcNow.AddYears(-1).AddHours(1);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<IStopLimitOrderHistory>> GetHistoricalOrders(int tradingAccountId, DateTime from, CancellationToken ct = default)
        {
            // With a DMA, we can go back up to a year
            if (from < MaximumPastDateForHistoricalOrders)
                throw new ArgumentOutOfRangeException(nameof(from), from, "DMA order history goes back one year.");

            // The start is converted to UTC and sent as Unix milliseconds; ToUniversalTime treats
            // an Unspecified DateTime as local time.
            DMAOrdersResponseDTO dmaOrders = await _dmaEndpoint.GetHistoricalOrders(tradingAccountId, new DateTimeOffset(from.ToUniversalTime()).ToUnixTimeMilliseconds(), ct);

            if (dmaOrders?.ExecutionReports != null)
            {
                // Reports are mapped as a list without market lookups, unlike the active-order
                // path.
                return _mapper.Map<IList<IStopLimitOrderHistory>>(dmaOrders.ExecutionReports);
            }

            // Null here means the response or its report list was missing, not that no orders
            // exist.
            return null;
        }

        /// <summary>
        /// A DMA order from its execution report; the enums match by name.
        /// </summary>
        private IOrder CreateOrder(IMarket market, ExecutionReport report) =>
            _dmaOrderFactory.Create(market, Enum.Parse<OrderV2Type>(report.OrderType.ToString()), report.ClientOrderId, report.TradingAccountId,
                _formattedDecimalFactory.Create(report.OrderQuantity, market.QuantityDecimalPlaces),
                _formattedDecimalFactory.CreatePrice(report.StopPrice ?? report.Price, market.PriceDecimalPlaces, market.FractionalPipSuperscriptIndex),
                null, Enum.Parse<Enums.Direction>(report.Direction.ToString()), report.TransactionDateTime,
                Enum.TryParse<Enums.OrderApplicability>(report.TimeInForce.ToString(), out var applicability) ? applicability : Enums.OrderApplicability.Unknown,
                report.ExpireDateTime, report.ExpireTimeMs, (Enums.PositionMethod?)report.PositionMethodId,
                Enum.TryParse<DMAOrderStatus>(report.OrderStatus.ToString(), out var status) ? status : DMAOrderStatus.Unknown,
                Enum.TryParse<DMAExecType>(report.ExecType.ToString(), out var execType) ? execType : DMAExecType.Unknown, report.OrderId);
    }
}
