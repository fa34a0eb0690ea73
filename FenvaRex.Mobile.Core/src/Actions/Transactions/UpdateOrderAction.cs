/*
 * Updates an existing order's take-profit and stop-loss settings from the edit-order view model.
 * PerformAction first hands both options to the stop-limit cancel action. If that action reports a
 * failure, an alert dialog shows the failure message and the action ends with the default (null)
 * order. Otherwise the factory builds an update request from the whole view model, the order
 * repository sends it under the mandatory execution context, and the resulting order is returned.
 * The cancel step must come first so that a failed cancel never leads to an update request.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Tracking.References;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Contexts;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class UpdateOrderAction : GuardedResultAction<IEditOrderViewModel, ITradeOrder>, IUpdateOrderAction
    {
        private readonly IOrderRepository _orderRepository;
        private readonly IOrderTransactionFactory _orderTransactionFactory;
        private readonly ICancelStopLimitAction _cancelStopLimitAction;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ICommonDialogsService _commonDialogsService;
        private readonly IPerformanceKPIService _performanceKPIService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateOrderAction(IOrderRepository orderRepository,
                                 IOrderTransactionFactory orderTransactionFactory,
                                 ICancelStopLimitAction cancelStopLimitAction,
                                 ILocalizationProvider localizationProvider,
                                 ICommonDialogsService commonDialogsService,
                                 IPerformanceKPIService performanceKPIService)
        {
            _orderRepository = orderRepository;
            _orderTransactionFactory = orderTransactionFactory;
            _cancelStopLimitAction = cancelStopLimitAction;
            _localizationProvider = localizationProvider;
            _commonDialogsService = commonDialogsService;
            _performanceKPIService = performanceKPIService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            ActionOrigin = actionSource.Component();
        }

        protected override async Task<ITradeOrder> PerformAction(IEditOrderViewModel parameter)
        {
            // Only the take-profit and stop-loss options go to the cancel action; nothing else
            // from the view model is passed.
            var cancelPayload = new CancelStopLimitActionPayload
            {
                TakeProfitOption = parameter.TakeProfitOption,
                StopLossOption = parameter.StopLossOption
            };

            var handCanceled = await HandleCancelingPreviousStopLimitsAsync(cancelPayload, parameter.MarketName);
            // When cancelling failed, the user has already seen the alert, so the update is
            // skipped and null is returned.
            if (handCanceled is false)
                return default;

            // The update request is built from the whole view model, and only after any earlier
            // stop-limits have been handled.
            var tradeOrderRequest = _orderTransactionFactory.CreateUpdateOrderRequest(parameter);

            // MandatoryContext supplies the execution context the repository call requires, and
            // the awaited order is returned unchanged.
            return await _orderRepository.UpdateOrderAsync(tradeOrderRequest, ExecutionContextHolder.MandatoryContext);
        }

        /// <summary>
        /// Returns false only when the cancel action returns a result whose Successful is false. A
        /// null result and a successful result both return true, so a missing result does not block
        /// the update.
        /// </summary>
        private async Task<bool> HandleCancelingPreviousStopLimitsAsync(ICancelStopLimitActionPayload payload, string marketName)
        {
            var closedOrderInfo = await _cancelStopLimitAction.ExecuteAsync(payload);

            if (closedOrderInfo != null && closedOrderInfo.Successful is false)
            {
                string title = _localizationProvider.GetText(ResourcesReferences.Common.Dialogs.CancelOrderFailed.Title);
                // A null or blank market name leaves the title unprefixed. Otherwise, for market
                // "EURUSD" and a localized title "Cancel failed", the alert title becomes "EURUSD
                // Cancel failed".
                if (!string.IsNullOrWhiteSpace(marketName))
                {
                    title = $"{marketName} {title}";
                }

                // The dialog is awaited, so false is returned only after the alert has been
                // handled; its message comes from the cancel result and may be null.
                await _commonDialogsService.OpenAlertDialog(title, closedOrderInfo.Message);
                return false;
            }

            return true;
        }
    }
}
