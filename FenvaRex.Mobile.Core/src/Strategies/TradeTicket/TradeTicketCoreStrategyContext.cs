/*
 * Forwards a trade ticket's calls to one strategy chosen per market by a factory, and re-raises
 * that strategy's four events as its own. SetStrategy has to come before Prepare, InitializeAsync
 * and the order and navigation calls, because they use the strategy without a null check. The
 * property getters instead fall back to defaults. Events are relayed only between OnAttachEvents
 * and OnDetachEvents, and one flag tracks that so each handler is added once. Swapping the
 * strategy unhooks the old one's relays, so OnAttachEvents must be called again for the new one.
 */
using System;
using System.ComponentModel;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.Strategies.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
  /// <summary>
  /// Stands in front of the strategy for the chosen market and relays its events to the ticket,
  /// registered as a single instance.
  /// </summary>
  [SingleInstanceIoCRegistration(false)]
  public partial class TradeTicketCoreStrategyContext : ITradeTicketCoreStrategyContext
  {
    /// <summary>
    /// Picks the strategy from the market on each SetStrategy call.
    /// </summary>
    private readonly ITradeTicketCoreStrategyFactory _tradeTicketCoreStrategyFactory;
    /// <summary>
    /// Holds the strategy for the current market, set by SetStrategy.
    /// </summary>
    private ITradeTicketCoreStrategy _currentStrategy;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TradeTicketCoreStrategyContext(ITradeTicketCoreStrategyFactory tradeTicketCoreStrategyFactory)
    {
      _tradeTicketCoreStrategyFactory = tradeTicketCoreStrategyFactory;
    }

    /// <summary>
    /// The current strategy's four events, relayed with this context as their sender.
    /// </summary>
    public event EventHandler<TradeErrorPO> ErrorChanged;

    public event PropertyChangedEventHandler CurrentSegmentPropertyChanged;

    public event PropertyChangedEventHandler PlaceTradeOrderCanExecuteChanged;

    public event PropertyChangedEventHandler DirectionChanged;

    /// <summary>
    /// The current strategy's; before SetStrategy they keep their defaults: null, the enum's zero
    /// value, and false.
    /// </summary>
    public ITradeTicketOrderTypesPO TradeTicketOrderTypesPO { [MethodImpl(MethodImplOptions.NoInlining)]get => _currentStrategy?.TradeTicketOrderTypesPO; }
    public IMarketDirectionSelectionPO MarketDirectionSelectionPO { [MethodImpl(MethodImplOptions.NoInlining)]get => _currentStrategy?.MarketDirectionSelectionPO; }
    public DisclaimerType DisclaimerType { [MethodImpl(MethodImplOptions.NoInlining)]get => _currentStrategy?.DisclaimerType ?? default; }
    public bool IsCloseOkButtonAvailable { [MethodImpl(MethodImplOptions.NoInlining)]get => _currentStrategy?.IsCloseOkButtonAvailable ?? false; }

    /// <summary>
    /// The factory picks the strategy for the market; the previous one's events are detached.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetStrategy(IMarket market)
    {
      // This must run before the strategy is replaced, because it unhooks the handlers from the
      // strategy that still holds them and clears the flag. Otherwise the flag stays true and
      // OnAttachEvents skips the new strategy.
      OnDetachEvents();
      _market = market;
      // The new strategy starts with no relayed handlers, so its events reach the ticket only once
      // OnAttachEvents has been called.
      _currentStrategy = _tradeTicketCoreStrategyFactory.Create(market);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Prepare(ITradeTicketV2ViewModelParams parameters)
    {
      // This throws NullReferenceException if SetStrategy has not run. The strategy is prepared
      // before the direction subject is built from the parameters.
      _currentStrategy.Prepare(parameters);
      // A new subject is made on each Prepare, and as a BehaviorSubject it gives its latest
      // direction to each new subscriber.
      _selectedMarketDirectionChanged = new BehaviorSubject<SelectedGridDirection>(GridDirectionOf(parameters.Direction));
      Refresh();
    }

    /// <summary>
    /// This uses the strategy without a null check, so it fails before SetStrategy.
    /// </summary>
    public Task InitializeAsync() => _currentStrategy.InitializeAsync();

    /// <summary>
    /// Relays the strategy's events, once, and lets the strategy attach its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAttachEvents()
    {
      // The flag keeps a second call from adding each handler twice, which would relay every event
      // twice.
      if (_currentStrategy == null || _eventsAttached)
      {
        return;
      }

      _currentStrategy.ErrorChanged += CurrentStrategyOnErrorChanged;
      _currentStrategy.CurrentSegmentPropertyChanged += CurrentStrategyOnCurrentSegmentPropertyChanged;
      _currentStrategy.PlaceTradeOrderCanExecuteChanged += CurrentStrategyOnPlaceTradeOrderCanExecuteChanged;
      _currentStrategy.DirectionChanged += CurrentStrategyOnDirectionChanged;
      _currentStrategy.OnAttachEvents();
      // The flag is set only after both the relays and the strategy's own events are attached.
      _eventsAttached = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDetachEvents()
    {
      // A context that never attached, or has already detached, does nothing, so repeated calls
      // (from SetStrategy, Destroy or the ticket) are harmless.
      if (_currentStrategy == null || !_eventsAttached)
      {
        return;
      }

      _currentStrategy.ErrorChanged -= CurrentStrategyOnErrorChanged;
      _currentStrategy.CurrentSegmentPropertyChanged -= CurrentStrategyOnCurrentSegmentPropertyChanged;
      _currentStrategy.PlaceTradeOrderCanExecuteChanged -= CurrentStrategyOnPlaceTradeOrderCanExecuteChanged;
      _currentStrategy.DirectionChanged -= CurrentStrategyOnDirectionChanged;
      _currentStrategy.OnDetachEvents();
      _eventsAttached = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Destroy()
    {
      // Detaching first means the destroyed strategy's events no longer reach this context. Unlike
      // Prepare, this tolerates a context that never had a strategy set.
      OnDetachEvents();
      _currentStrategy?.Destroy();
    }

    /// <summary>
    /// These three delegate straight to the strategy and throw NullReferenceException before
    /// SetStrategy.
    /// </summary>
    public Task OnPlaceTrade() => _currentStrategy.OnPlaceTrade();

    public Task NavigateOnNewOrderReceived() => _currentStrategy.NavigateOnNewOrderReceived();

    public Task NavigateOnOrderClosed(IPlaceOrderV2Response parameter) => _currentStrategy.NavigateOnOrderClosed(parameter);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnPlaceTradeOrderCanExecuteChanged(object sender, PropertyChangedEventArgs e)
    {
      PlaceTradeOrderCanExecuteChanged?.Invoke(this, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnCurrentSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      CurrentSegmentPropertyChanged?.Invoke(this, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnErrorChanged(object sender, TradeErrorPO e)
    {
      ErrorChanged?.Invoke(this, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnDirectionChanged(object sender, PropertyChangedEventArgs e)
    {
      // Refresh runs before DirectionChanged is raised, so listeners act on the state Refresh
      // leaves.
      Refresh();
      DirectionChanged?.Invoke(this, e);
    }
  }
}
