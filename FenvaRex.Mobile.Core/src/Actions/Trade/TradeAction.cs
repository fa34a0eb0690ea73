/*
 * Places a trade from either a trade ticket or a transaction confirmation and routes the outcome.
 * Ticket parameters build an open-trade request that the user must confirm, and confirmation
 * parameters build an edit request. The request lives in the shared transaction factory, which the
 * TradeType setter and the attach hooks configure beforehand. The request goes through the
 * place-trade action and then a dealer approval check. When no approval is needed, the action
 * navigates to the confirmation screen and publishes the placed order. An accepted or rejected
 * approval cancels the held quote, a rejection also shows a warning, and any other outcome goes to
 * the error responder.
 */
using System;
using FenvaRex.Domain.Enums;
using System.Threading.Tasks;
using System.Reactive.Linq;
using FenvaRex.Mobile.Core.Status.Ticket;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services.Events;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Constants.Trade;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.AppEvents.Trade;
using FenvaRex.Mobile.Core.Actions.Navigation;
using FenvaRex.Mobile.Core.Localization.Keys;
using FenvaRex.Mobile.Core.Services.Factories;
using FenvaRex.Mobile.Core.Status.Transaction;
using FenvaRex.Mobile.Core.Constants.Warnings;
using FenvaRex.Mobile.Core.ViewModels.Journeys;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.Constants.Transaction;
using FenvaRex.Mobile.Core.Services.Transactions;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Services.Tracking.Events;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Extensions.PresentationObjects;
using FenvaRex.Mobile.Core.Messenger.Messages.Navigation;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.Status.Ticket.Interfaces.ChangeErrors;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using FenvaRex.Mobile.Core.ActionExecutionResults.Trade.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using XM.UiLib.Navigation;
using Microsoft.Extensions.Logging;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;


using Anotar.NLog;
using NLog;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    [HandledBy(typeof(TransactionTradingAccountExceptionHandler))]
    public partial class TradeAction : GuardedAction<ITradeParameters>, ITradeAction
    {
        private readonly ITradeTransactionFactory _tradeTransactionFactory;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IShowTradeOrderConfirmationMessageAction _showTradeOrderConfirmationMessageAction;
        private readonly IPlaceTradeAction _placeTradeAction;

        private readonly IMvxMessenger _messenger;
        private readonly IRunDealerApprovalResultAction _runDealerApprovalResultAction;
        private readonly ISystemValuesRepository _systemValuesRepository;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ICurrentTransactionTradingAccountExceptionResponderService _currentTransactionErrorResponse;
        private readonly ITradeResponseService _tradeResponseService;
        private readonly IPerformanceKPIService _performanceKpiService;
        private readonly ICheckAndCancelDisabledAssociatedStopLimitsAction _checkAndCancelDisabledAssociatedStopLimitsAction;
        private TradeType _tradeType;
        
        /// <summary>
        /// Internal outcome of the dealer approval check, which TryExecuteTradeRequest turns into
        /// its continue-or-stop answer.
        /// </summary>
        private enum DealerApprovalResult
        {
            DealerApprovalNotNeeded,
            DealerApprovalAccepted,
            DealerApprovalRejected,
            /// <summary>
            /// Any status from the approval action other than not needed, accepted or rejected. The
            /// failure has already been handed to the error responder.
            /// </summary>
            DealerApprovalThrowError
        }

        public TradeAction(ITradeTransactionFactory tradeTransactionFactory,
            IClientPreferencesRepository clientPreferencesRepository,
            IShowTradeOrderConfirmationMessageAction showTradeOrderConfirmationMessageAction,
            IMvxMessenger messenger,
            IPlaceTradeAction placeTradeAction,
            ICheckAndCancelDisabledAssociatedStopLimitsAction checkAndCancelDisabledAssociatedStopLimitsAction,
            IRunDealerApprovalResultAction runDealerApprovalResultAction,
            ISystemValuesRepository systemValuesRepository,
            ILocalizationProvider localizationProvider,
            ICurrentTransactionTradingAccountExceptionResponderService currentTransactionErrorResponse,
            ITradeResponseService tradeResponseService,
            IPerformanceKPIService performanceKpiService)
        {
            _tradeTransactionFactory = tradeTransactionFactory;
            _clientPreferencesRepository = clientPreferencesRepository;
            _showTradeOrderConfirmationMessageAction = showTradeOrderConfirmationMessageAction;
            _placeTradeAction = placeTradeAction;
            _messenger = messenger;
            _performanceKpiService = performanceKpiService;
            _checkAndCancelDisabledAssociatedStopLimitsAction = checkAndCancelDisabledAssociatedStopLimitsAction;
            _runDealerApprovalResultAction = runDealerApprovalResultAction;
            _systemValuesRepository = systemValuesRepository;
            _localizationProvider = localizationProvider;
            _currentTransactionErrorResponse = currentTransactionErrorResponse;
            _tradeResponseService = tradeResponseService;
        }

        /// <summary>
        /// Write-only. It keeps the action's own value and the factory's in step, so the factory
        /// holds the same trade type when it builds the next request.
        /// </summary>
        public TradeType TradeType
        {
            set
            {
                _tradeType = value;
                _tradeTransactionFactory.TradeType = value;
            }
        }

        /// <summary>
        /// Hands the action source to the transaction factory; this action does nothing else with
        /// it.
        /// </summary>
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            _tradeTransactionFactory.ActionSource = actionSource;
        }

        /// <summary>
        /// Likewise hands the invocation origin to the factory.
        /// </summary>
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            _tradeTransactionFactory.InvocationOrigin = invocationOrigin;
        }

        /// <summary>
        /// Drops the quote held by the parameters after the dealer has answered. Only the three
        /// parameter types that DoAction builds requests for carry one, so any other type is left
        /// untouched.
        /// </summary>
        private void CancelCurrentQuote(ITradeParameters parameter)
        {
            switch (parameter)
            {
                case PrepareTradeTicketParams parameters:
                    parameters.CancelQuote();
                    break;
                case TransactionConfirmationPrepareParams<IPosition> parameters:
                    parameters.CancelQuote();
                    break;
                case TransactionConfirmationPrepareParams<IOrder> parameters:
                    parameters.CancelQuote();
                    break;
            }
        }

        /// <summary>
        /// Builds the request in the factory, places it, and on success announces the order.
        /// PrepareTradeTicketParams builds an open request and returns quietly if the user does not
        /// confirm it. Position or order confirmation parameters build an edit request with no
        /// second confirmation. Any other parameter type skips building and places whatever request
        /// the factory already holds.
        /// </summary>
        private async Task DoAction(ITradeParameters parameter)
        {
            switch (parameter)
            {
                case PrepareTradeTicketParams parameters:
                    _tradeTransactionFactory.CreateOpenTradeRequest(parameters);
                    if (!await ConfirmTradeRequestAsync())
                        return;
                    break;
                case TransactionConfirmationPrepareParams<IPosition> parameters:
                    _tradeTransactionFactory.CreateEditTradeRequest(parameters);
                    break;
                case TransactionConfirmationPrepareParams<IOrder> parameters:
                    _tradeTransactionFactory.CreateEditTradeRequest(parameters);
                    break;
            }

            // True means stop: either the response asked to return early, or the dealer approval
            // step ended in anything but not needed. In those cases no order message or event is
            // produced.
            var isTradeRequestFailed = await TryExecuteTradeRequest(parameter, _tradeTransactionFactory.TradeRequest);
            if (isTradeRequestFailed)
            {
                return;
            }

            // Built from the factory's current request, so it describes the request just placed,
            // converted using the client's preferences.
            _messenger.Publish(new GenericTradeMessage(
                order: _tradeTransactionFactory.TradeRequest.ToPresentationObject(_clientPreferencesRepository),
                tradeStateMachine: TradeOrderUpdateViewModel.TradeCheckoutStateMachine,
                sourceType: GetType()
            ));

            // Raised last, and only on the path where the request went through with no dealer
            // approval needed.
            RaiseEvent(this, new OrderPlacedEventArgs());
        }

        /// <summary>
        /// Returns true when the caller should stop and false when the trade went through. The
        /// place-trade action returns a tuple with the early-return flag and the placed order, and
        /// that order is what the dealer approval check inspects.
        /// </summary>
        private async Task<bool> TryExecuteTradeRequest(ITradeParameters parameters, ITradeRequest request)
        {
            var response = await _placeTradeAction.Execute(parameters, request);
            if (response.shouldReturnEarly)
            {
                return true;
            }

            switch (await TryValidateResponseForDealerApprovals(request, response.tradeOrder, parameters))
            {
                // The only path that returns false. The confirmation parameters carry the placed
                // order, and the visibility change is attributed to the user.
                case DealerApprovalResult.DealerApprovalNotNeeded:
                    // navigate to confirmation screen
                    _messenger.Publish(new RequestNavigation(this.GetLatestCommandContext())
                    {
                        TransactionConfirmationPrepareParams = parameters.WithPlacedOrder(response.tradeOrder),
                        ContextForVisibilityChange = MvxRequestedBy.UserAction
                    });
                    return false;

                // Returns true even though the dealer accepted, so DoAction publishes nothing for
                // this response. The quote was already cancelled during the approval check.
                case DealerApprovalResult.DealerApprovalAccepted:
                    // dealer approval process completed and accepted, please re-execute your request to get a new response
                    return true;

                // show warning
                case DealerApprovalResult.DealerApprovalRejected:
                    // A missing reason id becomes 0 and is matched like any other id.
                    ShowDealerApprovalRejectedError(parameters, response.tradeOrder.ApprovalResponseReasonId.GetValueOrDefault());
                    return true;
                
                // The error responder has already handled this case, so the caller just stops.
                case DealerApprovalResult.DealerApprovalThrowError:
                    return true;
                
                default:
                    // Reached only if DealerApprovalResult gains a member with no case here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Runs the dealer approval result action on the request and the placed order, then maps
        /// its status onto DealerApprovalResult. The log lines record the estimated slippage and
        /// approval ids for each outcome.
        /// </summary>
        private async Task<DealerApprovalResult> TryValidateResponseForDealerApprovals(ITradeRequest request, ITradeOrder response, ITradeParameters parameters)
        {
            LogTo.Debug($"Checking PRE.ApprovalResponseId. Estimated Slippage={response.PriceSlippage}, ApprovalResponseId={response.ApprovalResponseId} ApprovalResponseReasonId={response.ApprovalResponseReasonId}");

            var result = await _runDealerApprovalResultAction.Execute(Context, new DealerApprovalResultActionParameters(request, response));
            switch (result.DealerApprovalResultStatus)
            {
                case DealerApprovalResultStatus.NotNeeded:
                    LogTo.Debug($"Casting PRE Accepted. Estimated Slippage={response.PriceSlippage}, ApprovalResponseId={response.ApprovalResponseId}, ApprovalResponseReasonId={response.ApprovalResponseReasonId}");
                    return DealerApprovalResult.DealerApprovalNotNeeded;
                
                case DealerApprovalResultStatus.Accepted:
                    LogTo.Debug($"Casting PRE Accepted. Estimated Slippage={response.PriceSlippage}, ApprovalResponseId={response.ApprovalResponseId}, ApprovalResponseReasonId={response.ApprovalResponseReasonId}");
                    // Accepted and rejected both cancel the held quote before returning, while no
                    // approval needed keeps it for the confirmation parameters.
                    CancelCurrentQuote(parameters);
                    return DealerApprovalResult.DealerApprovalAccepted;
                    
                case DealerApprovalResultStatus.Rejected:
                    LogTo.Debug($"Casting PRE Rejected. Estimated Slippage={response.PriceSlippage}, ApprovalResponseId={response.ApprovalResponseId}, ApprovalResponseReasonId={response.ApprovalResponseReasonId}");
                    CancelCurrentQuote(parameters);
                    return DealerApprovalResult.DealerApprovalRejected;
                
                default:
                    // Any other status sends the result's failure properties to the current
                    // transaction's error responder and waits for it before returning.
                    await _currentTransactionErrorResponse.Respond(result.TransactionFailureProperties);
                    return DealerApprovalResult.DealerApprovalThrowError;
            }
        }

        /// <summary>
        /// Picks the rejection warning from the reason id. Three known reasons get a fixed title
        /// and body. Any other id gets the generic order error, with a callback that reopens the
        /// trade ticket filled in from the rejected request.
        /// </summary>
        private void ShowDealerApprovalRejectedError(ITradeParameters parameters, int approvalResponseReasonId)
        {
            switch (approvalResponseReasonId)
            {
                case ApprovalResponseReasonIds.ROQTooSmall:
                    Publish(new RequestApprovalRejected(APIRejectWarnings.ROQTooSmall, UserWarnings.Approval_ROQTooSmall_Body));
                    break;
                case ApprovalResponseReasonIds.BOQTooSmall:
                    Publish(new RequestApprovalRejected(APIRejectWarnings.BOQTooSmall, UserWarnings.Approval_BOQTooSmall_Body));
                    break;
                case ApprovalResponseReasonIds.DirectionChanged:
                    Publish(new RequestApprovalRejected(APIRejectWarnings.DirectionChanged, UserWarnings.Approval_DirectionChanged_Body));
                    break;
                default:
                    // The callback reads the factory's request when it runs, not when the warning
                    // is published. It therefore rebuilds the ticket from whatever request the
                    // factory holds at that moment.
                    Publish(new RequestApprovalRejected(SharedErrorMessages.OrderError, () =>
                    {
                        var request = _tradeTransactionFactory.TradeRequest;
                        // May be null, in which case the stop and limit distances below both fall
                        // back to 0.
                        var inv = _systemValuesRepository.GetInvestmentAssetRiskForTradeType(request.TradeType);
                        // The quantity doubles as the Bbo value only for Bbo trades. For example,
                        // a Bbo request of 10 sets both Size and Bbo to 10, while any other type
                        // leaves Bbo null.
                        var bboq = request.TradeType == TradeTypes.Bbo ? request.Quantity : (decimal?)null;

                        var launchData = new NavigateToTradeTicketParams
                        {
                            MarketId = parameters.Market.Id,
                            RawDirection = request.Direction,
                            TradeType = request.TradeType,

                            Size = request.Quantity,
                            Stop = new ProtectionParams(request.StopLoss, inv?.RiskManagementStopDistance ?? 0m),
                            Limit = new ProtectionParams(request.TakeProfit, inv?.RiskManagementLimitDistance ?? 0m),
                            Bbo = bboq,
                            Price = parameters.Market.LastPrice,
                            PriceTickDecimalPlaces = parameters.Market.TickDecimalPlaces(),
                        };

                        // Closes open overlays, then navigates to the trade ticket journey
                        // location with launchData appended as parameters, on the current client
                        // account.
                        Publish(new RequestCloseOverlaysThenNavigate(new Uri(LaunchJourneys.TradeTicket.GetLocation().ToString().AppendParameters(launchData)))
                        {
                            WithClientAccount = AccountHolder.ClientAccountId.ToString()
                        });
                    }));
                    break;
            }
        }
    }
}
