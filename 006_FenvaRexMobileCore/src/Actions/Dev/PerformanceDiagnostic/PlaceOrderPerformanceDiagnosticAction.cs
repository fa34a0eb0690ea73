using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Dev;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  /// <summary>
  /// Places a test order on a market and measures it, returning the resulting trade order.
  /// </summary>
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
    /// Completes on the first PriceChanged event for the market; never completes if no price
    /// arrives.
    /// </summary>
    private async Task WaitForPriceUpdate(IMarket market)
    {
      var tcs = new TaskCompletionSource<bool>();

      void OnPriceChanged(object o, Domain.ChangesNotifications.PriceChange priceChange)
      {
        // TrySetResult because more price changes may fire before the handler is removed.
        tcs.TrySetResult(true);
      }

      market.PriceChanged += OnPriceChanged;

      await tcs.Task;

      // Unsubscribed only after the first event, so the closure and its completion source stay
      // attached until then.
      market.PriceChanged -= OnPriceChanged;
    }
  }
}
