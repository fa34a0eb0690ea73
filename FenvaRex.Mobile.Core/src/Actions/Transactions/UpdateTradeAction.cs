/*
 * Saves new take-profit and stop-loss settings for an open position shown on the position details
 * screen, which is this action's data context. PerformAction runs three stages in order: it
 * cancels earlier stop-limits through the cancel action, sends an update-trade request built from
 * the position and both options through the trade repository, and then refreshes the open
 * positions pool. Whatever the outcome, the screen is closed with DismissAll navigation carrying a
 * title and a message, and a snackbar request naming this action is published through the
 * messenger. A failure in either of the first two stages takes the OnError path with a "something
 * went wrong" title, while success uses the market name as the title.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Navigation.Parameters;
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
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class UpdateTradeAction : GuardedDataContextAction<IPositionDetailsViewModel>, IUpdateTradeAction
    {
        private readonly ICancelStopLimitAction _cancelStopLimitAction;
        private readonly IMvxNavigationService _navigationService;
        private readonly IMvxMessenger _messenger;
        private readonly IAnalyticsService _analyticsService;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ITradeRepository _tradeRepository;
        private readonly ITradeTransactionFactory _tradeTransactionFactory;
        private readonly IPerformanceKPIService _performanceKpiService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateTradeAction(ITradeRepository tradeRepository,
                                 ITradeTransactionFactory tradeTransactionFactory,
                                 ILocalizationProvider localizationProvider,
                                 ICancelStopLimitAction cancelStopLimitAction,
                                 IMvxNavigationService navigationService,
                                 IMvxMessenger messenger,
                                 IAnalyticsService analyticsService,
                                 IOpenPositionsPool openPositionsPool,
                                 IPerformanceKPIService performanceKpiService)
        {
            _tradeRepository = tradeRepository;
            _tradeTransactionFactory = tradeTransactionFactory;
            _localizationProvider = localizationProvider;
            _cancelStopLimitAction = cancelStopLimitAction;
            _navigationService = navigationService;
            _messenger = messenger;
            _analyticsService = analyticsService;
            _openPositionsPool = openPositionsPool;
            _performanceKpiService = performanceKpiService;
        }

        /// <summary>
        /// Read on every access from the data context's position payload, and used only as the
        /// success title.
        /// </summary>
        private string SuccessfulSnackbarTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DataContext.PositionDetailsPayload.PositionsAggregate.MarketName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            ActionOrigin = actionSource.Component();
        }

        /// <summary>
        /// Like the action source handler above, this converts the attached origin with an
        /// extension method and stores the result for the base action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            InvocationOrigin = invocationOrigin.Verb();
        }

        protected override async Task PerformAction()
        {
            var cancelPayload = new CancelStopLimitActionPayload
            {
                TakeProfitOption = DataContext.TakeProfitOption,
                StopLossOption = DataContext.StopLossOption
            };

            // The cancel step runs before the update request is built, so a failed cancel stops
            // the action before anything is sent to the trade repository.
            var closedOrderInfo = await _cancelStopLimitAction.ExecuteAsync(cancelPayload);
            // Only an explicit failure stops here; a null result lets the update go ahead.
            if (closedOrderInfo != null && closedOrderInfo.Successful is false)
            {
                OnError(closedOrderInfo);
                return;
            }

            // The request uses the position from the payload's aggregate plus the data context's
            // current take-profit and stop-loss options.
            var tradeRequestPayload = _tradeTransactionFactory.CreateUpdateTradeRequest(DataContext.PositionDetailsPayload.PositionsAggregate.Position, DataContext.TakeProfitOption, DataContext.StopLossOption);
            var updatedOrder = await _tradeRepository.UpdateTradeAsync(tradeRequestPayload, ExecutionContextHolder.MandatoryContext);
            // A null response is treated as success and continues to the refresh; only a non-null
            // response that was not accepted is reported as an error.
            if (updatedOrder != null && !updatedOrder.IsAccepted)
            {
                // The repository's ErrorMessage is preferred; when it is null, the translated
                // instruction status reason is shown instead. For example, a null error with the
                // reason "Rejected" gives the message "Rejected".
                OnError(ResultPayload.Create(false, updatedOrder.ErrorMessage ?? updatedOrder.InstructionStatusReasonTranslated));
                return;
            }
            // The pool is refreshed only after the update has been accepted, so a rejected update
            // does not trigger a reload.
            _openPositionsPool.Refresh();

            // On success, the title is the market name and the message is the localized
            // update-succeeded text.
            var dismissModalParams = new DismissModalParam(NavigationApproach.DismissAll,
                                                           SuccessfulSnackbarTitle,
                                                           _localizationProvider.GetText(ResourcesReferences.Common.Snackbars.UpdateSucceeded.Content));
            // On the success path, Close is awaited before the snackbar is requested.
            await _navigationService.Close(DataContext, dismissModalParams);
            RequestSnackbar();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnError(IResultPayload result)
        {
            var errorTitle = _localizationProvider.GetText(ResourcesReferences.Common.Snackbars.SomethingWentWrong.Title);
            var dismissModalParams = new DismissModalParam(NavigationApproach.DismissAll,
                                                           errorTitle,
                                                           result.Message,
                                                           isErrorResult: true);
            // The Close task is not awaited here, so RequestSnackbar below runs without waiting
            // for the screen to close.
            _navigationService.Close(DataContext, dismissModalParams);
            RequestSnackbar();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestSnackbar()
        {
            var requestSnackbarMessage = new RequestSnackbarMessage(this);
            _messenger.Publish(requestSnackbarMessage);
        }
    }
}
