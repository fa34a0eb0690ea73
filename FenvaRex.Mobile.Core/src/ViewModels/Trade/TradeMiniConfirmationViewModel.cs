/*
 * Builds the mini confirmation for a trade and turns DMA order details into result summaries and
 * notifications. Preparation runs the fractional-size check before the base work. Item building
 * follows the full screen, except that gains and losses are moved to the top before the chart hook
 * and transaction info are added. HandleDmaTrade marks the order as DMA and gets notifications
 * from DMAMatchingProcessHelper. It stops during a refresh, publishes the notifications, and stops
 * again if one needs handling. Otherwise it fills either the pending summary or the executed
 * summaries, depending on order status.
 */
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Events;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Localization;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    public partial class TradeMiniConfirmationViewModel :
        TradeConfirmationViewModelBase, IMiniConfirmationViewModel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void PrepareBeforeAddingConfirmationItems()
        {
            // Unlike the full confirmation screen, there is no NFA visibility check here.
            CheckForFractionalSizeOrder();
            
            base.PrepareBeforeAddingConfirmationItems();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void AddTradeConfirmationItems()
        {
            // A false result ends the build, and no later items are added.
            if (!AddFullyOrPartialClosedTradeInfoPoIfNeed())
                return;

            AddNetPriceForPushRangePsoOrOrderPO();

            AddQuantityConfirmationItem();
            AddGuaranteedConfiguredHiddenOrTrailingStopInfoPoIfNeed();
            AddStopLimitConfirmationItemIfNeed();

            AddGainLossInfoPoIfNeed();
            
            // Gains and losses are moved to the top before the chart hook and transaction info
            // exist, so those two are not part of that reordering.
            PutGainsAndLossesOnTopAndSetupItems();

            AddChartHookPoToTop();
            AddTransactionInfoPoBeforeProhibitMergingOrder();

            if (EitherInfoPoOrOrderPOVisible)
            {
                AddConfirmationCoreConditionPO();
            }

            AddRetryPoIfsLessonGuideFactoryAreNotNull();
        }
     

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateFullyClosedPOs()
        {
            // Both objects are created together, and only on the executed branch of
            // HandleDmaTrade.
            FullyClosedTransactionSummaryPO = CreatePOFactory.FullyClosedTransactionSummaryPO();
            FullyClosedInfoPO = CreatePOFactory.FullyClosedInfoPO();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleDmaTrade(IDMAOrderDetails dmaOrderDetails)
        {
            // The cast throws InvalidCastException if associatedPositionsPO is some other kind, so
            // this method requires an IAssociatedPositionsPO.
            var editAssociatedPositionsPO = (IAssociatedPositionsPO)associatedPositionsPO;

            // The flag is set before the refresh check, so it stays true even when a refresh skips
            // everything else.
            IsDmaOrder = true;

            // The original position is passed only for a CloseTrade command; every other command
            // passes null.
            var notificationArgsHolder =
                DMAMatchingProcessHelper.DMAHandle(
                    dmaOrderDetails,
                    editAssociatedPositionsPO.FinancialBetPO,
                    originalPositionToClose: ((ITradeOrderCommand)Transaction).CommandType == OrderCommand.CloseTrade
                        ? PositionPO as IPositionPO
                        : null);

            // During a refresh the helper still runs, but nothing is published and no summary
            // objects change.
            if (Refreshing) return;

            if (notificationArgsHolder.Notification != null)
            {
                MessengerHub.Publish(notificationArgsHolder.Notification);
            }

            if (notificationArgsHolder.NotificationForHandling != null)
            {
                // After a notification that needs handling is published, the method returns and
                // leaves all summary objects as they were.
                MessengerHub.Publish(notificationArgsHolder.NotificationForHandling);
                return;
            }

            // The pending branch is taken when the status is not Active or a plain notification
            // was published. An Active order with no notification takes the executed branch.
            if (dmaOrderDetails.OrderStatus != FenvaRex.Mobile.Application.Infrastructure.Dtos.RecentTrade.SpreadBetOrderState.Active ||
                notificationArgsHolder.Notification != null)
            {
                TransactionResponseSummaryPO = CreatePOFactory.DMATransactionResponseSummaryPO(dmaOrderDetails);
                FlowEventGenerator.TradeFlowEvent(TradeFlowEvent.DMAPendingSent, dmaOrderDetails.OrderPrice, OrderPO.BinaryBetPO);

                if (associatedPositionsPO.IsClosing)
                {
                    // An opened-position result is produced on the pending branch only while the
                    // associated positions are closing.
                    OpenedPositionPO = ResultTradeSummaryPOFactory
                        .DMANewTradeResultOpenPrice(Transaction, dmaOrderDetails, positionPO);
                }
            }
            else
            {
                DMATransactionResponseInfoPOSimpleSubscriber =
                    CreatePOFactory.DMATransactionResponseInfoPOSimpleSubscriber(dmaOrderDetails.NotificationText);

                CreateFullyClosedPOs();
                
                if (Transaction is IOrder)
                {
                    OpenedPositionPO = ResultTradeSummaryPOFactory
                        .DMANewTradeResultOpenPrice(Transaction, dmaOrderDetails);

                    // The open summary is built only when auto rollover is off; otherwise
                    // OpenTransactionResponseSummaryPO keeps its previous value.
                    if (!IsAutoRolloverEnabled)
                    {
                        OpenTransactionResponseSummaryPO = CreatePOFactory
                            .DMANewTransactionResponseSummaryPO(
                                dmaOrderDetails.OpenPrice,
                                dmaOrderDetails.OpenQuantity);
                    }
                }

                // For example, open 10 and closed 4 gives a remaining-closed summary built from
                // both quantities, while open 10 and closed 10 gives a full close summary built
                // from the open quantity only.
                if (dmaOrderDetails.OpenQuantity != dmaOrderDetails.ClosedQuantity)
                {
                    // Direction maps Sell to Sell, and any other value to Buy.
                    ClosedTransactionResponseSummaryPO = CreatePOFactory.DMARemainingClosedTransactionResponseSummaryPO(Domain.Enums.Direction.Sell == dmaOrderDetails.Direction
                        ? FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces.BetDirection.Sell
                        : FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces.BetDirection.Buy,
                        dmaOrderDetails.OpenQuantity,
                        dmaOrderDetails.ClosedQuantity);
                }
                else
                {
                    ClosedTransactionResponseSummaryPO = CreatePOFactory.DMACloseTransactionResponseSummaryPO(Domain.Enums.Direction.Sell == dmaOrderDetails.Direction
                        ? FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces.BetDirection.Sell
                        : FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces.BetDirection.Buy,
                        dmaOrderDetails.OpenQuantity);
                }

                ClosingTransactionResponseSummaryPO = CreatePOFactory.DMAClosingTransactionResponseSummaryPO(positionPO.Direction, dmaOrderDetails);

                // The pending summary is cleared so that only the executed summaries remain for
                // the view.
                TransactionResponseSummaryPO = null;

                FlowEventGenerator.TradeFlowEvent(TradeFlowEvent.DMAExecuted, dmaOrderDetails.OrderPrice, OrderPO.BinaryBetPO);
            }
        }
    }
}
