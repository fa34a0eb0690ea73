/*
 * Edits a pending order through the shared close-confirmation flow, whose execute step calls
 * SendUpdateRequest, then GetResult with the returned order id, then refreshes the screen, shows
 * the snackbar and offers the notification confirmation. UpdateOrderCommandBuilderBase validates
 * the screen's limit options before running the update action, and a null return ends the shared
 * flow early. UpdateOrderCommandBuilder wraps that request to record analytics once a response
 * arrives without an error message. The action source given to the command is also attached to the
 * update action's execution context when that action holds one.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FluentValidation;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    /// <summary>
    /// Order update builder that adds analytics for edits.
    /// </summary>
    public class UpdateOrderCommandBuilder
        : UpdateOrderCommandBuilderBase, IUpdateOrderCommandBuilder
    {
        /// <summary>
        /// Read only in TrackEditOrderIfSuccess, after the base request has returned.
        /// </summary>
        private readonly IAnalyticsService _analyticsService;

        /// <summary>
        /// Every shared dependency is passed through unchanged; the analytics service is the only
        /// one this subclass keeps for itself.
        /// </summary>
        public UpdateOrderCommandBuilder(ILocalizationProvider localizationProvider,
                                         ICheckAndCancelDisabledAssociatedStopLimitsAction checkAndCancelDisabledAssociatedStopLimitsAction,
                                         ICommonDialogsService dialogService,
                                         IPerformanceKPIService performanceKpiService,
                                         TradeAndOrderNotificationConfirmationTriggerAction tradeAndOrderNotificationConfirmationTriggerAction,
                                         IOrdersRepository ordersRepository,
                                         IUpdateOrderAction updateOrderAction,
                                         ITransactionOptionsViewModelValidatorFactory validatorFactory,
                                         IAnalyticsService analyticsService)
            : base(localizationProvider, checkAndCancelDisabledAssociatedStopLimitsAction, dialogService, performanceKpiService,
                   tradeAndOrderNotificationConfirmationTriggerAction, ordersRepository, updateOrderAction, validatorFactory)
        {
            _analyticsService = analyticsService;
        }

        protected override async Task<ITradeOrder> SendUpdateRequest()
        {
            // The base validates first and returns null when validation fails, so the null check
            // in TrackEditOrderIfSuccess also covers a blocked request.
            var response = await base.SendUpdateRequest();
            TrackEditOrderIfSuccess(response);
            // The response is returned unchanged, so the shared flow still shows the error dialog
            // or loads the result as it would without tracking.
            return response;
        }

        /// <summary>
        /// Records an edit-order analytics event only when the response shows success.
        /// </summary>
        private void TrackEditOrderIfSuccess(ITradeOrder response)
        {
            // A null response (validation failed) or a non-empty ErrorMessage (update refused)
            // both end here without tracking.
            if (response == null || !string.IsNullOrEmpty(response.ErrorMessage))
                return;

            // Market is read through ITransactionProperties, and a null Market sends a null type
            // name. Each option flag is true only when the option exists and is selected, so a
            // missing option counts as false.
            _analyticsService.TrackEditOrder(DataContext.Direction, ((ITransactionProperties)DataContext).Market?.MarketUnderlyingTypeName, DataContext.MarketName,
                DataContext.TakeProfitOption?.Selected == true, DataContext.StopLossOption?.Selected == true);
        }
    }

    /// <summary>
    /// Base for editing pending orders; results are IOrder and the screen is IEditOrderViewModel.
    /// </summary>
    public abstract class UpdateOrderCommandBuilderBase
        : CloseConfirmationCommandBuilderBase<IEditOrderViewModel, IOrder>
    {
        private readonly ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Used by GetResult to read the order back after a successful update.
        /// </summary>
        private readonly IOrdersRepository _ordersRepository;
        private readonly IUpdateOrderAction _updateOrderAction;
        /// <summary>
        /// Validates limit options before the update is sent.
        /// </summary>
        private readonly IValidator<ITransactionLimitOptionsProperties> _validator;
        
        /// <summary>
        /// The notification source is fixed to TradesAndOrdersNotification, so every order edit
        /// built on this base offers that confirmation after success.
        /// </summary>
        protected UpdateOrderCommandBuilderBase(ILocalizationProvider localizationProvider,
                                                ICheckAndCancelDisabledAssociatedStopLimitsAction checkAndCancelDisabledAssociatedStopLimitsAction,
                                                ICommonDialogsService dialogService,
                                                IPerformanceKPIService performanceKpiService,
                                                TradeAndOrderNotificationConfirmationTriggerAction tradeAndOrderNotificationConfirmationTriggerAction,
                                                IOrdersRepository ordersRepository,
                                                IUpdateOrderAction updateOrderAction,
                                                ITransactionOptionsViewModelValidatorFactory validatorFactory)
            : base(localizationProvider, checkAndCancelDisabledAssociatedStopLimitsAction, dialogService, performanceKpiService,
                   tradeAndOrderNotificationConfirmationTriggerAction, NotificationConfirmationSource.TradesAndOrdersNotification)
        {
            _localizationProvider = localizationProvider;
            _ordersRepository = ordersRepository;
            _updateOrderAction = updateOrderAction;
            // Created once per builder and reused for each execution of the command.
            _validator = validatorFactory.Create();
        }

        /// <summary>
        /// The order as the server holds it after the update.
        /// </summary>
        protected override Task<IOrder> GetResult(long orderId) => _ordersRepository.GetOrder((int)orderId);

        /// <summary>
        /// Sends nothing while the limit options do not validate; the screen shows their errors.
        /// </summary>
        protected override async Task<ITradeOrder> SendUpdateRequest()
        {
            // The whole data context is validated through its limit-option properties.
            var validation = await _validator.ValidateAsync(DataContext);
            // IsValid is written before the early return, so the screen's flag is updated on both
            // passing and failing checks.
            DataContext.IsValid = validation.IsValid;
            // A null result makes the shared ExecuteCommandAction return at once, with no dialog,
            // result load, refresh or snackbar.
            if (!validation.IsValid)
                return null;

            // The returned trade order drives the shared flow: a non-empty ErrorMessage is shown
            // in a dialog, otherwise its OrderId is passed to GetResult.
            return await _updateOrderAction.ExecuteGuarded(DataContext);
        }

        protected override string SuccessfulSnackbarTitle
        {
            // Read on each access, so the message follows the current language.
            get => _localizationProvider.GetText(TradingTranslationKeys.OrderUpdatedConfirmationMessage);
        }

        /// <summary>
        /// Editing an order leaves linked stop and limit orders in place.
        /// </summary>
        protected override bool CancelAssociatedStopLimit { get => false; }

        /// <summary>
        /// Overrides the base hook, so any base behaviour there applies only if it is called.
        /// </summary>
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            // The base hook runs first. The action source is then stored under
            // ExecutionContextKeys.ActionSource; if the update action is not an
            // IExecutionContextHolder or has no execution context, nothing is attached.
            base.OnActionSourceAttached(actionSource);

            (_updateOrderAction as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.ActionSource, actionSource);
        }
    }
}
