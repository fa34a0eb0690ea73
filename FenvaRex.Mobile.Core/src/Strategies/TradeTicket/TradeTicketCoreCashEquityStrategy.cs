/*
 * Runs the cash equity trade ticket. Prepare records whether the market has a price and what its
 * status is, subscribes to market changes and to simulated-order results, marks order types with
 * the market status, sets up working hours, and copies the selected order type's quantity to the
 * others. A market change re-applies the status notices and re-evaluates whether the trade can be
 * placed, but only when price presence or status actually differs from the recorded values.
 * Simulation results either fill the selected order's summary or show a cost error. Destroy
 * removes both subscriptions, and Prepare must run first because the handlers read MarketPO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using MapsterMapper;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Base;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket
{
  [SingleInstanceIoCRegistration(false)]
  public class TradeTicketCoreCashEquityStrategy : TradeTicketCoreStrategyBase, ITradeTicketCoreCashEquityStrategy
  {
    private readonly FunctionDebouncer _requestSimulationV2FunctionDebouncer;
    private readonly ITradeTicketMarketStatusPOFactory _tradeTicketMarketStatusPOFactory;
    private readonly ILocalizationProvider _localizationProvider;
    private readonly IPopToRootAndNavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> _navigateToOrdersAndPositionsAction;
    private readonly IOrdersSimulatedV2Subscription _simulatedOrderSubscription;
    /// <summary>
    /// Serializes the copying of quantities between order types in UpdateQuantityInAllTabs, which
    /// is the only place this lock is taken.
    /// </summary>
    private readonly object _quantityLock;
    /// <summary>
    /// Tracks whether the market has a price.
    /// </summary>
    private bool _marketHasPrice;
    /// <summary>
    /// Holds the last market status so a repeat can be told from a change.
    /// </summary>
    private MarketStatusSummary _previousMarketStatus;

    /// <summary>
    /// The simulated-orders subscription is created once here. Prepare attaches its handler and
    /// Destroy detaches it, so both work on this same instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TradeTicketCoreCashEquityStrategy(
      ITradeTicketOrderTypesPOFactory tradeTicketOrderTypesPoFactory,
      IMapper mapper,
      ITradeTicketV2PreferredTransactionTypeService tradeTicketV2PreferredTransactionTypeService,
      ITradeTicketMarketStatusPOFactory tradeTicketMarketStatusPOFactory,
      ILocalizationProvider localizationProvider,
      IPopToRootAndNavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> navigateToOrdersAndPositionsAction,
      ITaskFactory taskFactory,
      IOrdersSimulatedV2SubscriptionFactory ordersSimulatedV2SubscriptionFactory)
      : base(tradeTicketOrderTypesPoFactory, mapper, tradeTicketV2PreferredTransactionTypeService)
    {
      _tradeTicketMarketStatusPOFactory = tradeTicketMarketStatusPOFactory;
      _localizationProvider = localizationProvider;
      _navigateToOrdersAndPositionsAction = navigateToOrdersAndPositionsAction;
      _simulatedOrderSubscription = ordersSimulatedV2SubscriptionFactory.Create();
      _requestSimulationV2FunctionDebouncer = new FunctionDebouncer(TimeSpan.FromMilliseconds(500), taskFactory);
      _quantityLock = new object();
      // Both properties are get-only overrides, so this constructor is the only place they can be
      // set.
      DisclaimerType = DisclaimerType.CashEquity;
      IsCloseOkButtonAvailable = true;
    }

    public override DisclaimerType DisclaimerType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public override bool IsCloseOkButtonAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// The order types follow the market's price and status, and the selected one the simulated costs of its order;
    /// each shows the market's working hours.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Prepare(ITradeTicketV2ViewModelParams parameters)
    {
      base.Prepare(parameters);
      // A missing MarketPrice counts as Normal, the same default MarketPOOnPropertyChanged uses,
      // so a market without a price is not mistaken for a status change on the first event.
      _previousMarketStatus = MarketPO.Market.MarketPrice?.MarketStatusSummary ?? MarketStatusSummary.Normal;
      _marketHasPrice = MarketPO.Market.HasPrice;
      // The fields are recorded before subscribing because the handler compares each event against
      // them.
      MarketPO.PropertyChanged += MarketPOOnPropertyChanged;
      _simulatedOrderSubscription.ValueChanged += SimulatedOrderSubscriptionOnValueChanged;
      SetupMarketStatus();
      SetupMarketWorkingHours();
      // Nothing is copied when no order type is selected or the selected one has no quantity.
      UpdateQuantityInAllTabs(TradeTicketOrderTypesPO.SelectedCollectionItem);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Destroy()
    {
      // MarketPO is checked for null before unsubscribing. The subscription below needs no check
      // because the constructor always sets it.
      if (MarketPO != null)
      {
        MarketPO.PropertyChanged -= MarketPOOnPropertyChanged;
      }

      _simulatedOrderSubscription.ValueChanged -= SimulatedOrderSubscriptionOnValueChanged;
      // The strategy's own handlers are removed before the base class tears down its part.
      base.Destroy();
    }

    /// <summary>
    /// The selected order's costs are asked for as it is placed: the simulated orders' stream brings them to its summary, which
    /// its confirmation shows.
    /// </summary>
    public override async Task OnPlaceTrade()
    {
      // When the selected item is null or not an ISimulatableOrder, the ?? supplies a completed
      // task, so the await does not fail on a null task.
      await ((TradeTicketOrderTypesPO.SelectedCollectionItem as ISimulatableOrder)?.RequestV2Simulation(MarketPO.Market, MarketDirectionSelectionPO.Direction, true)
             ?? Task.CompletedTask);
      // Base placement runs only after the simulation request has completed, and an exception from
      // that request skips it.
      await base.OnPlaceTrade();
    }

    /// <summary>
    /// A new order goes to the open orders of the portfolio.
    /// </summary>
    public override Task NavigateOnNewOrderReceived() =>
      _navigateToOrdersAndPositionsAction.ExecuteGuarded(PortfolioPrepareParams.OpenOrders);

    /// <summary>
    /// A placed market order opens a position and goes to the open positions; any other order goes to the open orders.
    /// </summary>
    public override Task NavigateOnOrderClosed(IPlaceOrderV2Response parameter) =>
      TradeTicketOrderTypesPO.SelectedCollectionItem?.TransactionType == TransactionTypeV2.Market
        ? _navigateToOrdersAndPositionsAction.ExecuteGuarded(PortfolioPrepareParams.OpenPositions)
        : NavigateOnNewOrderReceived();

    /// <summary>
    /// A newly selected order type takes the ticket's quantity and the market's status.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SelectedTabOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.SelectedTabOnPropertyChanged(sender, e);
      // Only a change of selection does extra work here; every other tab property change goes only
      // to the base handler.
      if (e.PropertyName == nameof(TradeTicketOrderTypesPO.SelectedCollectionItem))
      {
        // The newly selected tab's quantity is spread to the others before the status notices are
        // re-applied.
        UpdateQuantityInAllTabs(TradeTicketOrderTypesPO.SelectedCollectionItem);
        ApplyMarketStatus();
      }
    }

    /// <summary>
    /// A new side changes whether the order can be placed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void MarketDirectionSelectionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.MarketDirectionSelectionPOOnPropertyChanged(sender, e);
      if (e.PropertyName == nameof(IMarketDirectionSelectionPO.Direction))
      {
        // Only a change of Direction re-raises the place-trade command's can-execute change, and
        // it passes on the original event args.
        RaisePlaceTradeOrderCanExecuteChanged(e);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MarketPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Same default as in Prepare. Example: the price stays present and the status stays Normal,
      // so an unrelated property change returns early without touching the UI.
      var hasPrice = MarketPO.Market.HasPrice;
      var marketStatus = MarketPO.Market.MarketPrice?.MarketStatusSummary ?? MarketStatusSummary.Normal;
      if (hasPrice == _marketHasPrice && marketStatus == _previousMarketStatus)
      {
        return;
      }

      // The fields must be updated before ApplyMarketStatus because it reads
      // _previousMarketStatus.
      _marketHasPrice = hasPrice;
      _previousMarketStatus = marketStatus;
      ApplyMarketStatus();
      RaisePlaceTradeOrderCanExecuteChanged(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SimulatedOrderSubscriptionOnValueChanged(object sender, OrderSimulatedV2Change e)
    {
      // Only a reason id of 1 is a successful simulation; any other is an error calculating the costs.
      if (e.OrderReasonId != 1)
      {
        // After an error the method returns early, so the selected order's summary is not
        // recalculated from a failed result.
        SetErrorCalculatingCosts();
        return;
      }

      // Clears any shown error, such as an earlier cost error, before the new summary is
      // calculated.
      RaiseErrorChanged(null);
      (TradeTicketOrderTypesPO.SelectedCollectionItem as ISimulatableOrder)?.CalculateOrderSummary(MarketPO.Market, e);
      // Raised even when the selected item is not simulatable and no summary was calculated.
      UpdateOrderSummaryPOTotalText();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetErrorCalculatingCosts()
    {
      // The title is the literal "Error" and the message is the localized ErrorCalculatingCosts
      // text. Resetting the summary removes costs from a previous successful simulation.
      RaiseErrorChanged(new TradeErrorPO("Error", _localizationProvider["ErrorCalculatingCosts"], TradeErrorType.CalculateCommissionCostsFailed));
      (TradeTicketOrderTypesPO.SelectedCollectionItem as ITradeTicketCashEquityOrderTypePOBase)?.OrderSummaryPO?.Reset();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateOrderSummaryPOTotalText()
    {
      // Raising a change of OrderSummaryPO on the current segment makes bindings to the summary
      // and its total refresh.
      RaiseCurrentSegmentPropertyChanged(new PropertyChangedEventArgs(nameof(ITradeTicketCashEquityOrderTypePOBase.OrderSummaryPO)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetupMarketWorkingHours()
    {
      // Only order types that implement IMarketWorkingHoursPresenter get the working hours; this
      // runs once, from Prepare.
      foreach (var presenter in TradeTicketOrderTypesPO.CollectionItems.OfType<IMarketWorkingHoursPresenter>())
      {
        presenter.SetupMarketWorkingHours(MarketPO);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateQuantityInAllTabs(object sender)
    {
      // A null quantity is never copied, so an order type without one cannot clear the others.
      if (sender is not ITradeTicketOrderTypePOBase changed || changed.Quantity == null)
      {
        return;
      }

      lock (_quantityLock)
      {
        // The source is skipped by reference, and every other order type in the collection, cash
        // equity or not, is assigned changed.Quantity.
        foreach (var orderType in TradeTicketOrderTypesPO.CollectionItems.Where(t => t != changed))
        {
          orderType.Quantity = changed.Quantity;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyMarketStatus()
    {
      // ToList fixes the set of order types so that both passes below work on the same items.
      var cashEquityOrderTypePos = TradeTicketOrderTypesPO.CollectionItems.OfType<ITradeTicketCashEquityOrderTypePOBase>().ToList();
      // Removal runs before applying, and the two filters are complementary, so each cash equity
      // order type ends with either no notice or the current status notice.
      RemoveMarketStatusForRequiredPos(cashEquityOrderTypePos);
      ApplyMarketStatusForRequiredPos(cashEquityOrderTypePos);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetupMarketStatus()
    {
      ApplyMarketStatus();
    }

    /// <summary>
    /// Shows the market's status on the order types that do not trade in it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyMarketStatusForRequiredPos(IList<ITradeTicketCashEquityOrderTypePOBase> cashEquityOrderTypePos)
    {
      // One status PO is created per call and shared by every order type that cannot trade in the
      // current status. Example: when the status is not in an order type's
      // TradeableMarketStatuses, that type gets the shared notice.
      var marketStatusPO = _tradeTicketMarketStatusPOFactory.Create(_previousMarketStatus);
      foreach (var orderTypePO in cashEquityOrderTypePos.Where(po => !po.TradeableMarketStatuses.Contains(_previousMarketStatus)))
      {
        orderTypePO.TradeTicketMarketStatusPO = marketStatusPO;
      }
    }

    /// <summary>
    /// Takes the status notice off the order types that trade in the market's status.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveMarketStatusForRequiredPos(IList<ITradeTicketCashEquityOrderTypePOBase> cashEquityOrderTypePos)
    {
      foreach (var orderTypePO in cashEquityOrderTypePos.Where(po => po.TradeableMarketStatuses.Contains(_previousMarketStatus)))
      {
        orderTypePO.TradeTicketMarketStatusPO = null;
      }
    }
  }
}
