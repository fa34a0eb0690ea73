using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Base;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
  /// <summary>
  /// Cash equity ticket behaviour, registered with the container as a single instance.
  /// </summary>
  [SingleInstanceIoCRegistration(false)]
  public class TradeTicketCoreCashEquityStrategy : TradeTicketCoreStrategyBase, ITradeTicketCoreCashEquityStrategy
  {
    /// <summary>
    /// Spaces out simulation requests so quick edits do not each send one.
    /// </summary>
    private readonly FunctionDebouncer _requestSimulationV2FunctionDebouncer;
    private readonly ITradeTicketMarketStatusPOFactory _tradeTicketMarketStatusPOFactory;
    private readonly ILocalizationProvider _localizationProvider;
    private readonly IPopToRootAndNavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> _navigateToOrdersAndPositionsAction;
    private readonly IOrdersSimulatedV2Subscription _simulatedOrderSubscription;
    /// <summary>
    /// Serialises quantity updates, since several tabs share one quantity.
    /// </summary>
    private readonly object _quantityLock;
    /// <summary>
    /// Tracks whether the market has a price; the empty handlers never update it.
    /// </summary>
    private bool _marketHasPrice;
    /// <summary>
    /// Holds the last market status so a repeat can be told from a change; the empty handlers never
    /// set it.
    /// </summary>
    private MarketStatusSummary _previousMarketStatus;

    public override DisclaimerType DisclaimerType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public override bool IsCloseOkButtonAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Prepare(ITradeTicketV2ViewModelParams parameters)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Destroy()
    {
    }

    /// <summary>
    /// This handler is async void, so an exception inside it is not seen by the event raiser.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override async void SelectedTabOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// This handler is async void as well; the same applies to its exceptions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override async void MarketDirectionSelectionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MarketPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SimulatedOrderSubscriptionOnValueChanged(object sender, OrderSimulatedV2Change e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetErrorCalculatingCosts()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateOrderSummaryPOTotalText()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetupMarketWorkingHours()
    {
    }

    /// <summary>
    /// The sender is passed so the tab that changed the quantity can be told apart from the rest.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateQuantityInAllTabs(object sender)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyMarketStatus()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetupMarketStatus()
    {
    }

    /// <summary>
    /// Empty, so market status is never applied to the order type objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyMarketStatusForRequiredPos(IList<ITradeTicketCashEquityOrderTypePOBase> cashEquityOrderTypePos)
    {
    }

    /// <summary>
    /// Empty, so nothing is removed from the order type objects either.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveMarketStatusForRequiredPos(IList<ITradeTicketCashEquityOrderTypePOBase> cashEquityOrderTypePos)
    {
    }
  }
}
