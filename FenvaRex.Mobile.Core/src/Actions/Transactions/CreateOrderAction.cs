/*
 * Places an order built from an order-editing view model, asking the user to confirm first when
 * needed. The order transaction factory turns the view model into a request. If the editor is a
 * trade ticket, or a transaction view model that has one, and the request is not null, the
 * show-confirmations preference is read. When that preference is true, the confirmation action
 * runs, and a refusal ends the call with UserCancelTransactionException. A DMA request then goes
 * to the DMA order repository and any other request to the order repository. The two hooks pass
 * the action source and invocation origin to the performance KPI service.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Utils;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;
using System;
using System.Threading.Tasks;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action to handle order requests
    /// </summary>
    [HandledBy(typeof(TransactionTradingAccountExceptionHandler))]
    public class CreateOrderAction : Base.GuardedResultAction<IEditOrderViewModel, ITradeOrder>, ICreateOrderAction
    {
        private readonly IOrderRepository _orderRepository;
        /// <summary>
        /// Used only for requests that are IOrderDmaRequest.
        /// </summary>
        private readonly IDMAOrderRepository _dmaOrderRepository;
        private readonly IOrderTransactionFactory _orderTransactionFactory;
        /// <summary>
        /// Its bool result decides whether the order goes ahead; false makes Execute throw.
        /// </summary>
        private readonly IShowTradeOrderConfirmationMessageAction _showTradeOrderConfirmationMessageAction;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly ICurrentTransactionTradingAccountExceptionResponderService _currentTransactionErrorResponse;
        /// <summary>
        /// Receives the action source and invocation origin from the two hooks below.
        /// </summary>
        private readonly IPerformanceKPIService _performanceKPIService;

        /// <summary>
        /// DI constructor
        /// </summary>
        /// <param name="orderRepository">Repo for doing the trading (new orders)</param>
        /// <param name="dmaOrderRepository">Repo for doing the trading (DMA)</param>
        /// <param name="orderTransactionFactory">Factory for creating an order transaction</param>
        /// <param name="showTradeOrderConfirmationMessageAction">Action for showing confirmation message</param>
        /// <param name="clientPreferencesRepository">Client preference repos</param>
        /// <param name="currentTransactionErrorResponse">Current transaction error responder service</param>
        /// <param name="performanceKPIService">Performance KPI service</param>
        public CreateOrderAction(IOrderRepository orderRepository, IDMAOrderRepository dmaOrderRepository, IOrderTransactionFactory orderTransactionFactory, IShowTradeOrderConfirmationMessageAction showTradeOrderConfirmationMessageAction, IClientPreferencesRepository clientPreferencesRepository, ICurrentTransactionTradingAccountExceptionResponderService currentTransactionErrorResponse, IPerformanceKPIService performanceKPIService)
        {
            // Dependencies are stored as given; none is checked for null here.
            _orderRepository = orderRepository;
            _dmaOrderRepository = dmaOrderRepository;
            _orderTransactionFactory = orderTransactionFactory;
            _showTradeOrderConfirmationMessageAction = showTradeOrderConfirmationMessageAction;
            _clientPreferencesRepository = clientPreferencesRepository;
            _currentTransactionErrorResponse = currentTransactionErrorResponse;
            _performanceKPIService = performanceKPIService;
        }

        /// <summary>
        /// Assigns enum value to any relevant KPIs after this Action Source is attached
        /// </summary>
        /// <param name="actionSource">Action source</param>
        protected override void OnActionSourceAttached(ActionSource actionSource) =>
            _performanceKPIService.IfPresentSetActionSource(actionSource);
        
        /// <summary>
        /// Assigns enum value to any relevant KPIs after this Invocation Origin is attached
        /// </summary>
        /// <param name="invocationOrigin">Invocation origin</param>
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin) =>
            _performanceKPIService.IfPresentSetInvocationOrigin<GoToPositionOrderScreenKPIData>(invocationOrigin);
        
        /// <summary>
        /// The analytics collector takes its KPI id from parameter index 0, which is the edit-order
        /// view model passed to Execute.
        /// </summary>
        [PerformanceKPIAnalyticsCollector(AnalyticsEvents.CfdAndSpreadBetTradingKPI, parameterIndexForKpiIdAttached: 0)]
        protected override async Task<ITradeOrder> Execute(IEditOrderViewModel parameter, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only orders of a trade ticket (or the ticket itself) go through confirmation; other editors skip it.
            var tradeTicket = parameter as ITradeTicketViewModelBase ?? (parameter as ITransactionViewModelBase)?.TradeTicket;

            // The request is built before the confirmation check because the confirmation dialog
            // is given both the ticket and this request.
            var orderRequest = _orderTransactionFactory.Create(parameter);

            if (tradeTicket != null && orderRequest != null)
            {
                // The preference result may have no value; only a value that is present and true
                // shows the dialog, so an empty result places the order without asking.
                var showMessageResult = await _clientPreferencesRepository.GetPreferenceValue(PreferenceKeysStrings.ShowTradeOrderConfirmationsPrefKey, true, false);

                if (showMessageResult.HasValue && showMessageResult.Value)
                {
                    var confirmed = await _showTradeOrderConfirmationMessageAction.ExecuteGuarded(new Options.ShowTradeOrderConfirmationMessageActionParams(tradeTicket, orderRequest));
                    if (!confirmed)
                    {
                        // Throwing instead of returning stops the order from being placed; the
                        // class-level HandledBy attribute names
                        // TransactionTradingAccountExceptionHandler as the handler for this
                        // action's exceptions.
                        throw new UserCancelTransactionException();
                    }
                }
            }
            
            // The pattern match sends DMA requests to their own repository; every other request
            // falls through to the standard order repository.
            if (orderRequest is IOrderDmaRequest dmaRequest)
                return await _dmaOrderRepository.PlaceOrder(dmaRequest);
            
            return await _orderRepository.PlaceOrder(orderRequest);
        }
    }
}
