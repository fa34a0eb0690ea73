/*
 * Declares how active orders are built from four kinds of input: streamed V2 position changes, V2
 * position DTOs, V2 order DTOs and active order DTOs. Each becomes one active-orders aggregate,
 * and a separate call looks up markets by their ids.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace FenvaRex.Domain.Adapter.Factories.Interfaces
{
    public interface IOrderWithMarketFactory
    {
        Task<IMarketsAggregate> GetMarkets(int[] marketsIds, CancellationToken cancellationToken);
        /// <summary>
        /// The four overloads differ only in the element type of the input list. Each returns the
        /// same aggregate type and takes a cancellation token.
        /// </summary>
        Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<PositionV2Change> items, CancellationToken cancellationToken);
        Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<ApiPositionV2DTO> activeOrderDtos, CancellationToken cancellationToken);
        Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<ApiOrderV2DTO> activeOrderDtos, CancellationToken cancellationToken);
        Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<ApiActiveOrderDTO> activeOrderDtos, CancellationToken cancellationToken);
    }
}
