/*
 * Pairs incoming order or position records with market data and packs the pairs into an
 * active-orders aggregate. Each ConvertToOrdersWithMarketAsync overload groups its items by market
 * id, fetches the markets for the distinct ids in one GetMarkets call, and pairs each item with
 * its market. An item whose market lookup returns null is left out of the result. The API DTO
 * overloads share a generic helper that takes a market id selector, while the PositionV2Change
 * overload repeats the same steps inline. CreateActiveOrdersAggregate then decides by the item
 * type whether the mapped pairs become the aggregate's positions or its orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;


namespace FenvaRex.Domain.Adapter.Factories
{
  [SingleInstanceIoCRegistration]
  public class OrderWithMarketFactory : IOrderWithMarketFactory
  {
    #region fields
    /// <summary>
    /// Set once in the constructor and never reassigned, so a conversion keeps no state on the
    /// instance between calls.
    /// </summary>
    private readonly IMarketsRepository _marketsRepository;
    private readonly IMapper _mapper;
    private readonly IActiveOrdersFactory _activeOrdersFactory;

    public OrderWithMarketFactory(IMarketsRepository marketsRepository, IMapper mapper, IActiveOrdersFactory activeOrdersFactory)
    {
      _marketsRepository = marketsRepository;
      _mapper = mapper;
      _activeOrdersFactory = activeOrdersFactory;
    }

    #endregion

    /// <summary>
    /// Passes the ids straight to the repository, and both conversion paths use it for their single
    /// market fetch.
    /// </summary>
    public async Task<IMarketsAggregate> GetMarkets(int[] marketsIds, CancellationToken cancellationToken)
    {
      return await _marketsRepository.GetMarketsByIds(marketsIds, cancellationToken);
    }

    public async Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<PositionV2Change> items, CancellationToken cancellationToken)
    {
      // Grouping sends each distinct market id to the repository only once; items with market ids
      // 5, 5 and 9 give two groups and the id array [5, 9].
      var activeOrdersGroupedByMarketIds = items.GroupBy(p => p.MarketId).ToArray();

      var marketsIds = activeOrdersGroupedByMarketIds.Select(o => o.Key).ToArray();
      var marketsInfo = await GetMarkets(marketsIds, cancellationToken);

      var ordersWithMarkets = new List<OrderWithMarket<PositionV2Change>>();

      for (var i = 0; i < activeOrdersGroupedByMarketIds.Length; i++)
      {
        var orders = activeOrdersGroupedByMarketIds[i].ToList();
        // GroupBy never yields an empty group, so First() always has an element.
        var orderMarketId = orders.First().MarketId;

        foreach (var activeOrderDto in orders)
        {
          // The lookup gives the same market for every item in the group, and the Id check
          // compares it with the item's own id, which always equals the group key.
          var marketInfo = marketsInfo.GetMarketById(orderMarketId);

          if (marketInfo != null && marketInfo.Id == activeOrderDto.MarketId)
          {
            ordersWithMarkets.Add(new OrderWithMarket<PositionV2Change>(activeOrderDto, marketInfo));
          }
        }
      }

      // The aggregate is built synchronously once the market fetch has completed.
      return CreateActiveOrdersAggregate(ordersWithMarkets);
    }

    public async Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<ApiPositionV2DTO> activeOrderDtos, CancellationToken cancellationToken)
    {
      return await ConvertToOrdersWithMarket(activeOrderDtos, dto => dto.MarketId, cancellationToken);
    }

    public async Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<ApiOrderV2DTO> activeOrderDtos, CancellationToken cancellationToken)
    {
      return await ConvertToOrdersWithMarket(activeOrderDtos, dto => dto.MarketId, cancellationToken);
    }

    public async Task<IActiveOrdersAggregate> ConvertToOrdersWithMarketAsync(IList<ApiActiveOrderDTO> activeOrderDtos, CancellationToken cancellationToken)
    {
      // The market id comes from TradeOrder when it is set, and otherwise from StopLimitOrder.
      return await ConvertToOrdersWithMarket(activeOrderDtos, dto => dto.TradeOrder?.MarketId ?? dto.StopLimitOrder.MarketId, cancellationToken);
    }

    /// <summary>
    /// Works for any reference type T, because the caller supplies the market id through
    /// getMarketIdFunc.
    /// </summary>
    private async Task<IActiveOrdersAggregate> ConvertToOrdersWithMarket<T>(IList<T> items, Func<T, int> getMarketIdFunc, CancellationToken cancellationToken) where T : class
    {
      var activeOrdersGroupedByMarketIds = items.GroupBy(getMarketIdFunc).ToArray();

      var marketsIds = activeOrdersGroupedByMarketIds.Select(o => o.Key).ToArray();
      var info = await GetMarkets(marketsIds, cancellationToken);

      List<OrderWithMarket<T>> ordersWithMarkets = new List<OrderWithMarket<T>>();

      for (int i = 0; i < activeOrdersGroupedByMarketIds.Length; i++)
      {
        var orders = activeOrdersGroupedByMarketIds[i].ToList();
        // The selector is called again on the first item to get the group's id, and the result
        // matches the group key.
        var orderMarketId = getMarketIdFunc(orders.First());

        foreach (var activeOrderDto in orders)
        {
          var marketInfo = info.GetMarketById(orderMarketId);

          if (marketInfo != null && marketInfo.Id == getMarketIdFunc(activeOrderDto))
          {
            ordersWithMarkets.Add(new OrderWithMarket<T>(activeOrderDto, marketInfo));
          }
        }
      }

      // Task.FromResult wraps the aggregate, which is already computed, so the await only unwraps
      // it.
      return await Task.FromResult(CreateActiveOrdersAggregate(ordersWithMarkets));
    }

    /// <summary>
    /// Positions (PositionV2Change, ApiPositionV2DTO) make the aggregate's positions; the other DTOs its orders.
    /// </summary>
    private IActiveOrdersAggregate CreateActiveOrdersAggregate<T>(List<OrderWithMarket<T>> ordersWithMarkets) where T : class
    {
      // The type test is exact equality, so T = ApiOrderV2DTO maps the pairs to orders and passes
      // a new empty position list, while either position type does the reverse; the unused side is
      // always an empty list, never null.
      return typeof(T) == typeof(PositionV2Change) || typeof(T) == typeof(ApiPositionV2DTO)
        ? _activeOrdersFactory.Create(new List<IOrder>(), _mapper.Map<IList<IPosition>>(ordersWithMarkets))
        : _activeOrdersFactory.Create(_mapper.Map<IList<IOrder>>(ordersWithMarkets), new List<IPosition>());
    }

  }
}
