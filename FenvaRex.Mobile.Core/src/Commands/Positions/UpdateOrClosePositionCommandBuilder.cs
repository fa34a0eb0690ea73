/*
 * Submits the position details screen, either updating the trade's stop, limit and related
 * positions or closing it, through one update-trade action. Sources and origins are checked as
 * they attach, and attaching the screen registers an UpdateTradeTransaction that records the stop
 * and limit order ids present at that moment. The command can run only while the screen's
 * transaction limits validate. On run, it triggers the order confirmation actions and checks
 * related positions; if there is nothing to submit it navigates to positions. Otherwise it loads
 * the action from the screen and route, awaits it, then marks the update-trade transactions
 * processed.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FluentValidation;
using MvvmCross.Commands;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    public partial class UpdateOrClosePositionCommandBuilder : AsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModel>,
        IUpdateOrClosePositionCommandBuilder
    {
        private readonly IUpdateTradeAction _updateTradeAction;
        private readonly TradeAndOrderNotificationConfirmationTriggerAction _tradeAndOrderNotificationConfirmationTriggerAction;
        /// <summary>
        /// Built once in the constructor and reused on every CanExecute check.
        /// </summary>
        private readonly IValidator<ITransactionLimitOptionsProperties> _validator;
        /// <summary>
        /// Built once from the injected navigate builder at construction.
        /// </summary>
        private IMvxCommand<IClosePositionsPrepareParams> _navigateToClosePositionCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateOrClosePositionCommandBuilder(
            IUpdateTradeAction updateTradeAction,
            INavigateToViewModelCommandBuilder<ClosePositionViewModel, IClosePositionsPrepareParams>
                navigateToClosePositionCommandBuilder,
            ITransactionOptionsViewModelValidatorFactory validatorFactory,
            TradeAndOrderNotificationConfirmationTriggerAction tradeAndOrderNotificationConfirmationTriggerAction)
        {
            _updateTradeAction = updateTradeAction;
            _tradeAndOrderNotificationConfirmationTriggerAction = tradeAndOrderNotificationConfirmationTriggerAction;
            _navigateToClosePositionCommand = navigateToClosePositionCommandBuilder.BuildCommand();
            _validator = validatorFactory.Create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // The edit-trade source opens the details screen origin, order opens edit order, and
            // the eight listed position sources open the position origins; anything else throws.
            switch (actionSource)
            {
                case ActionSource.EditTrade:
                    AllowPositionDetailsScreenInvocationOrigin();
                    break;

                case ActionSource.Order:
                    AllowEditOrderInvocationOrigin();
                    break;

                case ActionSource.ActivePosition:
                case ActionSource.RelatedPosition:
                case ActionSource.RolloverPosition:
                case ActionSource.ClosingPosition:
                case ActionSource.HistoryPosition:
                case ActionSource.ContractExpiry:
                case ActionSource.ProductSearchTab:
                case ActionSource.SquareOffExposure:
                    AllowPositionInvocationOrigin();
                    break;

                default:
                    throw new NotSupportedEnumException(actionSource);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            switch (invocationOrigin)
            {
                case InvocationOrigin.PositionDetailsScreen:
                    // Coming from position details clears the transactions already held.
                    ClearTransactions();
                    break;

                // These four origins keep the existing transactions.
                case InvocationOrigin.EditOrderScreen:
                case InvocationOrigin.PositionScreen:
                case InvocationOrigin.PositionsFromOrderTab:
                case InvocationOrigin.PositionsFromPositionTab:
                    break;

                default:
                    throw new NotSupportedEnumException(invocationOrigin);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
            // A non-generic handler type makes GetGenericTypeDefinition throw
            // InvalidOperationException before this check; a generic one passes only when its
            // generic definition fits ItemAwareBusyHandler<>.
            if (typeof(ItemAwareBusyHandler<>).IsAssignableFrom(busyHandlerType.GetGenericTypeDefinition()))
            {
                base.OnBusyHandlerAttached(busyHandlerType);
            }
            else
            {
                // Other generic handlers are rejected with an ArgumentException naming the type.
                throw new ArgumentException($"{nameof(busyHandlerType)}: {busyHandlerType} is not supported by {nameof(UpdateOrClosePositionCommandBuilder)}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IPositionDetailsViewModel dataContext)
        {
            base.OnDataContextAttached(dataContext);

            AssignContextToExceptionHandlers(dataContext);

            // ToList copies the stop and limit order ids into new lists at attach time, so ids
            // added or removed on the screen later are not reflected in these old id lists.
            AddAdditionalTransaction(new UpdateTradeTransaction
            {
                Route = Route,
                ActionSource = Route.ActionSource,
                RouterResultChange = RouterResultChange.DismissAll,
                InvocationOrigin = InvocationOrigin,
                OldStopOrderIds = dataContext.StopOrders.Select(o => o.OrderId).ToList(),
                OldLimitOrderIds = dataContext.LimitOrders.Select(o => o.OrderId).ToList(),
                OldPositionsPO = dataContext.RelatedPositions
            });
        }

        /// <summary>
        /// The update or close goes out only while the screen's stop loss and take profit pass their rules.
        /// </summary>
        protected override bool CanExecute() => base.CanExecute() && (DataContext == null || _validator.Validate(DataContext).IsValid);

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Confirmation actions run first, with the screen's notification flag, even when
            // nothing is submitted afterwards.
            _tradeAndOrderNotificationConfirmationTriggerAction.RunOrderConfirmationActions(DataContext.AreNotificationsEnabled);

            // Each related position's market id must be non-zero; this check runs before the
            // nothing-to-submit exit.
            DataContext.RelatedPositions
                .ForEach(p => Solriro.CrossCutting.DataFlow.Validation.IsValid(p.MarketInfo.MarketId != 0));

            // Both flags false means no edits and no related positions, so the user is sent to
            // positions and the action is not called; either flag true goes on to submit.
            if (!DataContext.HasChangesToSubmit && !DataContext.HasRelatedPositions)
            {
                NavigateToPositionsCommand();
                return;
            }

            _updateTradeAction.ActionSource = ActionSource;
            _updateTradeAction.StopOrdersPOs = DataContext.StopOrders;
            _updateTradeAction.LimitOrdersPOs = DataContext.LimitOrders;
            _updateTradeAction.RelatedPositionsPOs = DataContext.RelatedPositions;
            _updateTradeAction.ClosePositionsPO = DataContext.ClosePositionsPO;
            _updateTradeAction.IsWorkingOrder = DataContext.IsWorkingOrder;
            // Limit counts only for working orders: IsWorkingOrder false with IsLimitOrder true
            // still gives false.
            _updateTradeAction.IsLimitOrder = DataContext.IsWorkingOrder && DataContext.IsLimitOrder;
            _updateTradeAction.Quote = DataContext.Quote;
            _updateTradeAction.Route = Route;
            _updateTradeAction.Liability = DataContext.Liability;
            _updateTradeAction.OpenPositionLifecycle = DataContext.OpenPositionLifecycle;
            _updateTradeAction.QuoteDuration = DataContext.DealtDurationForKpi;
            _updateTradeAction.InvocationOrigin = InvocationOrigin;
            // A null data flow type gives false, so the requote prompt is asked for only in the
            // create-order-ticket-with-quote flow.
            _updateTradeAction.ShouldShowRequotePrompt = DataContext.DataFlowType?.Equals(DataFlowType.CreateOrderTicketWithQuoteFlow) ?? false;
            // The action gets only the update-trade transactions not yet marked processed.
            _updateTradeAction.TransactionBehaviour = GetUnProcessedAdditionalTransactions<UpdateTradeTransaction>();
            _updateTradeAction.IsPendingNotificationOrderChange = DataContext.IsPendingNotificationOrderChange;
            _updateTradeAction.AreNotificationsEnabled = DataContext.AreNotificationsEnabled;

            await _updateTradeAction.UpdateOrCloseTradeAsync(cancellationToken);

            // Marking them processed after the action finishes keeps the next run from handing the
            // same transactions over again.
            await MarkAdditionalTransactionsAsProcessedAsync<UpdateTradeTransaction>(cancellationToken).ConfigureAwait(false);
        }
    }
}
