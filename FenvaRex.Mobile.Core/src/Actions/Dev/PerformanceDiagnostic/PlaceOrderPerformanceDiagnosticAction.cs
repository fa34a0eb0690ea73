/*
 * Measures placing a resting order on a given market. InternalExecuteActionMethod first waits, if
 * needed, for the market to raise ValueChanged. It then builds a request through the order request
 * factory and sends it to one of two repositories. Success means the repository returned an order,
 * and that order is passed back as the measurement's result.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Dev;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public class PlaceOrderPerformanceDiagnosticAction : PerformanceDiagnosticActionBase<IMarket, ITradeOrder>, IPlaceOrderPerformanceDiagnosticAction
  {
    private readonly IDMAOrderRepository _dmaOrderRepository;
    private readonly IOrderRepository _orderRepository;
    private readonly IOrderRequestFactory _orderRequestFactory;

    public PlaceOrderPerformanceDiagnosticAction(IDMAOrderRepository dmaOrderRepository,
                                                 IOrderRepository orderRepository,
                                                 IOrderRequestFactory orderRequestFactory)
    {
      _dmaOrderRepository = dmaOrderRepository;
      _orderRepository = orderRepository;
      _orderRequestFactory = orderRequestFactory;
    }

    public override string Title { get; } = "Place Order";
    
    /// <summary>
    /// Waits, while the market has no price, for its first streamed price, then places a good-till-cancelled buy order for the
    /// market's minimum quantity a tenth below its buy price, so it stays working; a DMA market orders
    /// through the DMA repository.
    /// </summary>
    protected override async Task<Measurement<ITradeOrder>> InternalExecuteActionMethod(IMarket market, CancellationToken cancellationToken)
    {
      if (!market.HasPrice)
      {
        await WaitForPriceUpdate(market);
      }
      // Quantity falls back to 1 when WebMinSize is null; a buy price of 100 gives a limit of 90
      // (100 × 0.9). MarketPrice is read right after the wait, so it relies on a price being
      // present once HasPrice is true or a change has fired.
      var orderRequest = _orderRequestFactory.Create(market, Direction.Buy, market.WebMinSize ?? 1, market.MarketPrice.BuyPrice * 0.9m,
        OrderApplicability.GoodTillCancelled, null, PositionMethod.LongOrShortOnly, null, null);
      // Only the DMA repository receives the cancellation token.
      var order = market.IsDMA
        ? await _dmaOrderRepository.PlaceOrder(orderRequest, cancellationToken)
        : await _orderRepository.PlaceOrder(orderRequest);
      // A null order from either repository gives an unsuccessful measurement with a null result.
      return new Measurement<ITradeOrder> { IsSuccessful = order != null, Result = order };
    }

    private async Task WaitForPriceUpdate(IMarket market)
    {
      // Completed by the first ValueChanged notification; TrySetResult keeps later notifications
      // from throwing before the handler is removed.
      var tcs = new TaskCompletionSource<bool>();

      void OnPriceChanged(object o, Domain.ChangesNotifications.PriceChange priceChange)
      {
        tcs.TrySetResult(true);
      }

      market.ValueChanged += OnPriceChanged;

      // No timeout or cancellation: this await lasts until the market raises ValueChanged.
      await tcs.Task;

      // Detached after the first change, so the market stops calling this local handler.
      market.ValueChanged -= OnPriceChanged;
    }
  }
}
