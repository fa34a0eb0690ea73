using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.Strategies.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
  /// <summary>
  /// Stands in front of the strategy for the chosen market and relays its events to the ticket,
  /// registered as a single instance.
  /// </summary>
  [SingleInstanceIoCRegistration(false)]
  public class TradeTicketCoreStrategyContext : ITradeTicketCoreStrategyContext
  {
    private readonly ITradeTicketCoreStrategyFactory _tradeTicketCoreStrategyFactory;
    /// <summary>
    /// Holds the strategy for the current market; the empty SetStrategy never assigns it, so it
    /// stays null.
    /// </summary>
    private ITradeTicketCoreStrategy _currentStrategy;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TradeTicketCoreStrategyContext(ITradeTicketCoreStrategyFactory tradeTicketCoreStrategyFactory)
    {
      _tradeTicketCoreStrategyFactory = tradeTicketCoreStrategyFactory;
    }

    /// <summary>
    /// The Current Strategy On handlers below have empty bodies, so none of these four events is
    /// ever raised.
    /// </summary>
    public event EventHandler<TradeErrorPO> ErrorChanged;

    public event PropertyChangedEventHandler CurrentSegmentPropertyChanged;

    public event PropertyChangedEventHandler PlaceTradeOrderCanExecuteChanged;

    public event PropertyChangedEventHandler DirectionChanged;

    /// <summary>
    /// These getter-only properties are never assigned in the code shown, so they keep their
    /// defaults: null, the enum's zero value, and false.
    /// </summary>
    public ITradeTicketOrderTypesPO TradeTicketOrderTypesPO { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    public IMarketDirectionSelectionPO MarketDirectionSelectionPO { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    public DisclaimerType DisclaimerType { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    public bool IsCloseOkButtonAvailable { [MethodImpl(MethodImplOptions.NoInlining)]get; }

    /// <summary>
    /// The factory is stored, but this empty body never uses it to pick a strategy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetStrategy(IMarket market)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Prepare(ITradeTicketV2ViewModelParams parameters)
    {
    }

    /// <summary>
    /// Attach and detach are empty, so no strategy events are wired or unwired.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAttachEvents()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDetachEvents()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Destroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnPlaceTradeOrderCanExecuteChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnCurrentSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnErrorChanged(object sender, TradeErrorPO e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentStrategyOnDirectionChanged(object sender, PropertyChangedEventArgs e)
    {
    }
  }
}
