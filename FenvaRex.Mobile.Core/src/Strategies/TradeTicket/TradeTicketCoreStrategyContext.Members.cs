using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
  /// <summary>
  /// What the V2 ticket's screen reads of its market as it trades: its current prices, the side chosen on the grid, the
  /// price its order would leave on the chart, and the order size's error.
  /// </summary>
  public partial class TradeTicketCoreStrategyContext
  {
    private IMarket _market;
    private bool _eventsAttached;
    private BehaviorSubject<SelectedGridDirection> _selectedMarketDirectionChanged = new BehaviorSubject<SelectedGridDirection>(SelectedGridDirection.Buy);

    public IObservable<SelectedGridDirection> SelectedMarketDirectionChangedObservable => _selectedMarketDirectionChanged;

    public PriceLevels TransactionCurrentPrice { get; private set; } = new PriceLevels(0, 0);

    public DateTime PriceUpdateTimeStamp { get; private set; }

    /// <summary>
    /// The price the order would trade at, on the chart.
    /// </summary>
    public IReadOnlyList<decimal> TransactionResultModels { get; private set; } = Array.Empty<decimal>();

    /// <summary>
    /// The side chosen on the grid becomes the ticket's side.
    /// </summary>
    public void OnTradeDirectionChanged(SelectedGridDirection direction)
    {
      if (MarketDirectionSelectionPO != null)
      {
        MarketDirectionSelectionPO.Direction = direction == SelectedGridDirection.Buy ? Direction.Buy : Direction.Sell;
      }

      Refresh();
      _selectedMarketDirectionChanged.OnNext(direction);
    }

    /// <summary>
    /// A size the market refuses is the order's error; a valid size clears it.
    /// </summary>
    public void OnBetChanged()
    {
      Refresh();
      var bet = TradeTicketOrderTypesPO?.TransactionOrders.Bet;
      ErrorChanged?.Invoke(this, bet != null && !_market.SatisfiesMinimumQuantityForOrder(bet.Value)
        ? new TradeErrorPO(_market.Name, LocalizationProviderLocator.LocalizationProvider.Get("MinimumQuantityYMinimum", new KeyValuePair<string, decimal>("minimum", _market.WebMinSize ?? 0m)), TradeErrorType.OrderPlacementFailed)
        : null);
    }

    public void OnViewUnloaded() => _selectedMarketDirectionChanged.OnCompleted();

    public void Dispose()
    {
      Destroy();
      _selectedMarketDirectionChanged.Dispose();
    }

    private static SelectedGridDirection GridDirectionOf(Direction direction) =>
      direction == Direction.Sell ? SelectedGridDirection.Sell : SelectedGridDirection.Buy;

    private void Refresh()
    {
      var price = _market?.MarketPrice;
      TransactionCurrentPrice = new PriceLevels(price?.SellPrice ?? 0, price?.BuyPrice ?? 0);
      PriceUpdateTimeStamp = DateTime.UtcNow;
      TransactionResultModels = new[]
      {
        MarketDirectionSelectionPO?.Direction == Direction.Sell ? TransactionCurrentPrice.Bid : TransactionCurrentPrice.Offer
      };
    }
  }
}
