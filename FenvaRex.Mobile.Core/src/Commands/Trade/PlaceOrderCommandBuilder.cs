/*
 * Creates or updates an order from an order view model, chosen by ActionSource, and wraps the call
 * in analytics and performance KPI tracking. Attaching a data context builds the order validator
 * from its properties, records the order state and, for edits, the existing order details, then
 * starts the SettingsOrderTicket KPI. ExecuteCommandAction runs the create or update action and
 * keeps the response for creates. It hands tickets with a response price to the trade response
 * service, and for edits without one finishes tracking and reloads DMA field visibility. Analytics
 * calls use null-conditional access on _analyticsServiceForTracking, so they are skipped when it
 * is null.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using FluentValidation.Results;

#endregion

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public partial class PlaceOrderCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IOrderViewModel>,
            IPlaceOrderCommandBuilder
    {
        #region Fields

        private readonly ICreateOrderAction _createOrderAction;

        private readonly IUpdateOrderAction _updateOrderAction;

        private readonly IValidatorFactory<IOrderProperties> _orderValidatorFactory;

        private readonly ITradeResponseService _tradeResponseService;

        /// <summary>
        /// Order actions keyed by order state, built once at construction from GetOrderActions and
        /// fixed afterwards.
        /// </summary>
        private readonly IReadOnlyDictionary<State, Func<Task<ITradeOrder>>> _actions;

        /// <summary>
        /// Tracking callbacks keyed by order state; InvokeTrackingActionIfNeeded picks one by
        /// DataContext.State.
        /// </summary>
        private readonly IReadOnlyDictionary<State, TrackOrderDelegate> _trackingActions;

        private readonly INIGOService _nigoService;

        private readonly IPerformanceKPIService _performanceKpiService;

        /// <summary>
        /// Replaced each time a data context is attached, built from that view model's
        /// OrderProperties.
        /// </summary>
        private IValidator _orderValidator;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceOrderCommandBuilder(
            ICreateOrderAction createOrderAction,
            IUpdateOrderAction updateOrderAction,
            IValidatorFactory<IOrderProperties> orderValidatorFactory,
            ITradeResponseService tradeResponseService,
            IAnalyticsService analyticsService,
            INIGOService nigoService,
            IPerformanceKPIService performanceKpiService)
        {
            _performanceKpiService = performanceKpiService;

            _createOrderAction = createOrderAction;
            _updateOrderAction = updateOrderAction;
            _orderValidatorFactory = orderValidatorFactory;
            _tradeResponseService = tradeResponseService;
            _nigoService = nigoService;
            _actions = this.GetOrderActions().ToDictionary();
            _trackingActions = this.InitializeOrderActions().ToDictionary();
        }

        #endregion

        #region PlaceOrderCommandBuilder implementation

        public IList<ValidationFailure> Errors { [MethodImpl(MethodImplOptions.NoInlining)] private set; get; }

        protected override bool ShouldNotifyAboutLongOperation { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAttachedOnExecutionContext(IExecutionContext sender, AttachedOnExecutionContextEventArgs e)
        {
            base.OnAttachedOnExecutionContext(sender, e);

            // Edits are reported on the OrderList page; any other source, such as Create, on the
            // OrderTicket page.
            CorePageName basePage =
                ActionSource == ActionSource.Edit
                    ? CorePageName.OrderList
                    : CorePageName.OrderTicket;

            _analyticsServiceForTracking?.SetCurrentPage(basePage.AsCommonPageName());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDataContextAttached(IOrderViewModel dataContext)
        {
            _orderValidator = _orderValidatorFactory.Create(dataContext.OrderProperties);

            _analyticsServiceForTracking?.SetCurrentOrderState(dataContext.State);

            // Only edits describe an existing order, so only they report the category
            // (lower-cased), the trigger type and the price level.
            if (dataContext.ActionSource == ActionSource.Edit)
            {
                _analyticsServiceForTracking?.SetCurrentOrderType(dataContext.Category.OrInNil(c => c.ToString().ToLower()));
                _analyticsServiceForTracking?.SetCurrentOrderTriggerType(dataContext.TriggerType.OrInNil(t => t.ToString()));
                _analyticsServiceForTracking?.SetCurrentOrderPriceLevel(dataContext.Level.OrInNil());
            }

            // Stopped at the end of ExecuteCommandAction once the order call has gone through.
            _performanceKpiService.StartTracking(PerformanceKPIType.SettingsOrderTicket, PerformanceKPIContextType.NewOrder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBusyHandlerAttached(Type busyHandlerType)
        {
            // Ignores the type passed in and always registers IProgressBarController as the busy
            // handler.
            base.OnBusyHandlerAttached(typeof(IProgressBarController));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            _performanceKpiService.StartTracking(PerformanceKPIType.TradePlaced, PerformanceKPIContextType.NewOrder);

            // The timer is picked by source: Create uses PlaceOrderTimer and any other source uses
            // EditOrderTimer. The same timer is decreased once the action returns.
            _analyticsServiceForTracking?.IncreaseMetricNoteValue(ActionSource == ActionSource.Create ? KPI.PlaceOrderTimer : KPI.EditOrderTimer);

            IOrderViewModel orderViewModel = DataContext;
            
            // Only one of the two actions runs: Create calls the create action, and every other
            // source calls the update action.
            ITradeOrder tradeOrder = 
                await (ActionSource == ActionSource.Create
                    ? _createOrderAction.ExecuteAsync(cancellationToken)
                    : _updateOrderAction.ExecuteAsync(cancellationToken));
            
            _analyticsServiceForTracking?.DecreaseMetricNoteValue(ActionSource == ActionSource.Create ? KPI.PlaceOrderTimer : KPI.EditOrderTimer);

            _analyticsServiceForTracking?.IncreaseMetricNoteValue(KPI.OverAllOrderPlacementTimer);

            // Edits keep their existing TradeOrderResponse, and the order id lookup below reads
            // that instead.
            if (ActionSource == ActionSource.Create)
            {
                orderViewModel.TradeOrderResponse = tradeOrder;
            }

            // A response price hands the ticket to the trade response service. With a pending
            // last-update exception it reverts to the offer; otherwise it starts the offer
            // countdown.
            if (_tradeResponseService.TradeResponsePrice != null)
            {
                if (orderViewModel.HasLastUpdateException)
                {
                    await _tradeResponseService.RevertToOfferAndHandleLastUpdateExceptionAsync(DataContext);
                }
                else
                {
                    _tradeResponseService.StartOfferCountDown(DataContext);
                }
            }

            // A null TradeOrderResponse gives an empty string here rather than null.
            string tradeOrderId = orderViewModel.TradeOrderResponse?.OrderId.ToString() ?? string.Empty;

            _analyticsServiceForTracking?.SetCurrentOrderIdForFutureUse(tradeOrderId);

            if (string.IsNullOrWhiteSpace(tradeOrderId))
            {
                tradeOrderId = _analyticsServiceForTracking?.GetCurrentOrderIdForFutureUse();
            }
            
            // Edit tracking and the DMA field reload run only for edits that got no response
            // price; an edit that got one is left to the offer flow above.
            if (ActionSource == ActionSource.Edit && _tradeResponseService.TradeResponsePrice == null)
            {
                _analyticsServiceForTracking?.TrackFinishedEditOrder();
                InvokeTrackingActionIfNeeded();

                await orderViewModel.LoadDmaStateSpecificFieldVisibilityConfigurationAsync(cancellationToken);
            }

            _analyticsServiceForTracking?.DecreaseMetricNoteValue(KPI.OverAllOrderPlacementTimer);

            // Ends the SettingsOrderTicket tracking that started when the data context was
            // attached.
            _performanceKpiService.StopTracking(PerformanceKPIType.SettingsOrderTicket);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Finally()
        {
            // The DMA trade information is cleared before the base cleanup runs.
            _analyticsServiceForTracking?.ClearDmaTradeInformation();
            
            base.Finally();
        }

        /// <summary>
        /// Looks up the tracking callback for the current order state and runs it with analytics
        /// and the view model. A null entry is skipped, and a missing key is logged as a warning
        /// instead of being thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvokeTrackingActionIfNeeded()
        {
            // The Exception handling was introduced to keep in line with iOS performed tracking actions.
            // Since now, we changed how tracking is done, thus these actions for the most 
            // part may not exist anymore. The handling remains nonetheless to 
            // safeguard against non-existing tracking actions.
            try
            {
                _trackingActions[DataContext.State]?
                    .Invoke(_analyticsServiceForTracking, DataContext);
            }
            catch (KeyNotFoundException ex)
            {
                this.TryHandleInLogger<IUserExceptionLogger>(
                    l => l.LogWarning(ex, "Could not get expected tracking action for last order."),
                    _ => { });
            }
        }

        #endregion
    }
}
