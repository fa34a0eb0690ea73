/*
 * View model for an order details screen that holds the order, market and market direction
 * selection objects and passes UI state (keyboard visibility, current error, edit state) between
 * them and the view. It listens to the direction selector and a stop/limit ticket object, and
 * re-raises their property changes as change notifications on this view model or on the order.
 * Simulated order updates are applied only when they match the opened order. ViewDestroy
 * unsubscribes these handlers and clears the tabs before base teardown.
 */
using MvvmCross.Commands;
using System.ComponentModel;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Orders.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Orders
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.ChangesNotifications;
    using FenvaRex.Mobile.Core.Interfaces;
    using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
    using FenvaRex.Mobile.Core.PresentationObjects.Market;
    using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
    using FenvaRex.Mobile.Core.PresentationObjects.Orders;
    using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
    using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
    using MvvmCross.ViewModels;
    
    public partial class OrderDetailsV2ViewModel :
        ChartContainerViewModelBase<IOrderDetailsParam>,
        IOrderDetailsV2ViewModel

    {
        private IMarketDirectionSelectionPO _marketDirectionSelectionPO;

        public IOrderDetailsOrderTypesPO OrderDetailsOrderTypesPO { get; private set; }
        public IOrderPO OrderPO { get; private set; }
        public IMarketPO MarketPO { get; private set; }
        public IMarketDirectionSelectionPO MarketDirectionSelectionPO
        {
            get => _marketDirectionSelectionPO;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The old selector is detached before the field is replaced, so a discarded
                // selector no longer raises into this view model and reassigning the same instance
                // still leaves a single handler.
                if (MarketDirectionSelectionPO != null)
                {
                    MarketDirectionSelectionPO.PropertyChanged -= MarketDirectionSelectionPOOnPropertyChanged;
                }

                _marketDirectionSelectionPO = value;

                if (MarketDirectionSelectionPO != null)
                {
                    MarketDirectionSelectionPO.PropertyChanged += MarketDirectionSelectionPOOnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Write-only; the value is dropped while OrderPO is null.
        /// </summary>
        public bool IsKeyBoardVisible
        {
            set
            {
                if (OrderPO != null)
                {
                    OrderPO.IsKeyBoardVisible = value;
                }
            }
        }

        public ITradeErrorPO CurrentError
        {
            set
            {
                if (OrderPO != null)
                {
                    // Forwards the error to the order's simulation transaction object, not to the
                    // order itself.
                    OrderPO.OrderSimulationTransactionPO.CurrentError = value;
                }
            }
        }

        public int SelectedTabIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateOrderV2Change(OrderV2Change orderV2Change)
        {
            OrderPO?.UpdateOrderTransactionChange(orderV2Change);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Handlers and the binding token are released before base.ViewDestroy, so the view
            // model does not react to events during or after teardown.
            TradeTicketStopLimitOrderBasePO.PropertyChanged -= TradeTicketStopLimitOrderBasePOOnPropertyChanged;
            OrderPO?.UnSubscribeTradeTicketOrderSimulation();

            BindingTokens.TryRemoveBindingToken(OrderPO);

            ClearTabsList();
            
            base.ViewDestroy(viewFinishing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseChartTrade(int transactionId)
        {
            // With direction enforced, the selection is reset to unknown only for
            // Trade.EmptyCloseId. Without enforcement it is always reset. The related transaction
            // id is stored in both cases.
            if (OrderDetailsOrderTypesPO.EnforceMarketDirection)
            {
                if (transactionId == Trade.EmptyCloseId)
                {
                    MarketDirectionSelectionPO.SetSelected(MarketDirectionSelectionPO.UnknownMarketDirectionType);
                }
            }
            else
            {
                MarketDirectionSelectionPO.SetSelected(MarketDirectionSelectionPO.UnknownMarketDirectionType);
            }
            
            MarketDirectionSelectionPO.RelatedOpenPosTransactionId = transactionId;

            UpdateEditState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TradeTicketStopLimitOrderBasePOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Maps the changed property onto a property of IOrderPO; when no match is found
            // nothing is raised.
            var call = typeof(IOrderPO)
                .FindProperty(e.PropertyName)?.GetCallerName();

            if (call.IsNotNull())
            {
                OrderPO?.RaisePropertyChanged(call);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SimulatedOrderSubscriptionOnValueChanged(object sender, OrderSimulatedV2Change e)
        {
            // Ids of zero or below are ignored. A null OrderPO makes the comparison false, so the
            // update is skipped.
            if (e.OpenOrderId > 0 &&
                e.OpenOrderId == OrderPO?.OpenedV2.OrderId)
            {
                OrderPO?.SimulatedOrderSubscriptionOnValueChanged(sender, e);

                if (OrderDetailsOrderTypesPO.EnforceMarketDirection &&
                    e.CloseOrderId > 0)
                {
                    // The close direction is recomputed from the opened order's bid and offer,
                    // falling back to 0 for each when OrderPO is null.
                    MarketDirectionSelectionPO.SetCloseDirection(
                        OrderPO?.OpenedV2.BidPrice ?? 0,
                        OrderPO?.OpenedV2.OfferPrice ?? 0);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarketDirectionSelectionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Looks up this view model's property that matches the selector property that changed,
            // so bindings to this view model refresh when the selector changes.
            var nameProperty = this.FindProperty(
                typeof(IMarketDirectionSelectionPO).GetProperty(e.PropertyName));

            if (nameProperty != null)
            {
                RaisePropertyChanged(nameProperty);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateEditState()
        {
            // Edit state is raised only when there is no opened transaction id, which includes a
            // null OrderPO. The flag is true only when both the price-change and was-selected
            // conditions hold.
            if (OrderPO?.Opened.TransactionId == null)
            {
                EditStateChanged?.Invoke(this,
                    new MarketEditStateEventArgs(
                        IsSelectedMarketDirectionPriceChange && WasMarketDirectionSelected));
            }
        }
    }
}
