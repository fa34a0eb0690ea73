using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Dev.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Dev
{
    /// <summary>
    /// Runs the developer performance diagnostic against the attached view model and sends its
    /// collected logs and metrics. The logout and cancel actions are held but not run.
    /// </summary>
    public class RunPerformanceDiagnosticCommandBuilder : AsyncGuardedDataContextCommandBuilder<IPerformanceDiagnosticViewModel>, IRunPerformanceDiagnosticCommandBuilder
    {
        private readonly IPerformanceDiagnosticSendAction _performanceDiagnosticSendAction;
        private readonly ICollectDeviceInfoPerformanceDiagnosticAction _collectDeviceInfoPerformanceDiagnosticAction;
        private readonly IConnectivityPerformanceDiagnosticAction _connectivityPerformanceDiagnosticAction;
        private readonly IApplicationInfoPerformanceDiagnosticAction _applicationInfoPerformanceDiagnosticAction;
        private readonly IPingPerformanceDiagnosticAction _pingPerformanceDiagnosticAction;
        private readonly ILoggingInPerformanceDiagnosticAction _loggingInPerformanceDiagnosticAction;
        private readonly ILoggingOutPerformanceDiagnosticAction _loggingOutPerformanceDiagnosticAction;
        private readonly IFetchingMarketsPerformanceDiagnosticAction _fetchingMarketsPerformanceDiagnosticAction;
        private readonly ILsConnectionPerformanceDiagnosticAction _lsConnectionPerformanceDiagnosticAction;
        private readonly ILsSubscriptionPerformanceDiagnosticAction _lsSubscriptionPerformanceDiagnosticAction;
        private readonly IPlaceTradePerformanceDiagnosticAction _placeTradeDiagnosticAction;
        private readonly IPlaceOrderPerformanceDiagnosticAction _placeOrderPerformanceDiagnosticAction;
        private readonly ICancelOrderPerformanceDiagnosticAction _cancelOrderPerformanceDiagnosticAction;


        public RunPerformanceDiagnosticCommandBuilder(
            IPerformanceDiagnosticSendAction performanceDiagnosticSendAction,
            ICollectDeviceInfoPerformanceDiagnosticAction collectDeviceInfoPerformanceDiagnosticAction,
            IConnectivityPerformanceDiagnosticAction connectivityPerformanceDiagnosticAction,
            IApplicationInfoPerformanceDiagnosticAction applicationInfoPerformanceDiagnosticAction,
            IPingPerformanceDiagnosticAction pingPerformanceDiagnosticAction,
            IFetchingMarketsPerformanceDiagnosticAction fetchingMarketsPerformanceDiagnosticAction,
            ILoggingInPerformanceDiagnosticAction loggingInPerformanceDiagnosticAction,
            // Some of these actions are out of the build (see the project file), so these may come
            // as null; the streaming, trade and order steps run, the others are held.
            ILoggingOutPerformanceDiagnosticAction loggingOutPerformanceDiagnosticAction = null,
            ILsConnectionPerformanceDiagnosticAction lsConnectionPerformanceDiagnosticAction = null,
            ILsSubscriptionPerformanceDiagnosticAction lsSubscriptionPerformanceDiagnosticAction = null,
            IPlaceTradePerformanceDiagnosticAction placeTradeDiagnosticAction = null,
            IPlaceOrderPerformanceDiagnosticAction placeOrderPerformanceDiagnosticAction = null,
            ICancelOrderPerformanceDiagnosticAction cancelOrderPerformanceDiagnosticAction = null)
        {
            _performanceDiagnosticSendAction = performanceDiagnosticSendAction;
            _collectDeviceInfoPerformanceDiagnosticAction = collectDeviceInfoPerformanceDiagnosticAction;
            _connectivityPerformanceDiagnosticAction = connectivityPerformanceDiagnosticAction;
            _applicationInfoPerformanceDiagnosticAction = applicationInfoPerformanceDiagnosticAction;
            _pingPerformanceDiagnosticAction = pingPerformanceDiagnosticAction;
            _loggingInPerformanceDiagnosticAction = loggingInPerformanceDiagnosticAction;
            _loggingOutPerformanceDiagnosticAction = loggingOutPerformanceDiagnosticAction;
            _fetchingMarketsPerformanceDiagnosticAction = fetchingMarketsPerformanceDiagnosticAction;
            _lsConnectionPerformanceDiagnosticAction = lsConnectionPerformanceDiagnosticAction;
            _lsSubscriptionPerformanceDiagnosticAction = lsSubscriptionPerformanceDiagnosticAction;
            _placeTradeDiagnosticAction = placeTradeDiagnosticAction;
            _placeOrderPerformanceDiagnosticAction = placeOrderPerformanceDiagnosticAction;
            _cancelOrderPerformanceDiagnosticAction = cancelOrderPerformanceDiagnosticAction;
        }

        /// <summary>
        /// The diagnostic is expected to take a while, so the long-operation notice is turned off
        /// for this command.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// Shows the loading message as soon as the view model attaches, before any step has run.
        /// </summary>
        protected override void OnDataContextAttached(IPerformanceDiagnosticViewModel dataContext)
        {
            // The steps this command runs report on the same view model.
            foreach (var step in new object[] { _collectDeviceInfoPerformanceDiagnosticAction, _connectivityPerformanceDiagnosticAction, _applicationInfoPerformanceDiagnosticAction, _pingPerformanceDiagnosticAction, _loggingInPerformanceDiagnosticAction, _fetchingMarketsPerformanceDiagnosticAction, _lsConnectionPerformanceDiagnosticAction, _lsSubscriptionPerformanceDiagnosticAction, _placeTradeDiagnosticAction, _placeOrderPerformanceDiagnosticAction })
                (step as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, dataContext);
            AddMessage(LocalisationProvider.LoadingLbl);
        }

        /// <summary>
        /// Steps run one after another in this order, each awaited before the next. Each runs
        /// guarded: a step that throws is reported, shows no result, and the run goes on.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            await _collectDeviceInfoPerformanceDiagnosticAction.ExecuteGuarded(cancellationToken);

            await _connectivityPerformanceDiagnosticAction.ExecuteGuarded(cancellationToken);

            await _applicationInfoPerformanceDiagnosticAction.ExecuteGuarded(cancellationToken);

            await _pingPerformanceDiagnosticAction.ExecuteGuarded(cancellationToken);

            // Logs in with the credentials the screen was opened with.
            await _loggingInPerformanceDiagnosticAction.ExecuteGuarded(LogInActionParameters.User(DataContext.Username, DataContext.Password), cancellationToken);

            var markets = await _fetchingMarketsPerformanceDiagnosticAction.ExecuteGuarded(cancellationToken);

            // The trade and the order go to the first trending market.
            var market = markets?.Result?.FirstOrDefault();
            if (market != null)
            {
                // The market's prices are timed on a streaming connection of the diagnostic's own.
                var lsConnection = await (_lsConnectionPerformanceDiagnosticAction?.ExecuteGuarded(cancellationToken) ?? Task.FromResult<Measurement<ILSClientWrapper>>(null));
                if (lsConnection?.IsSuccessful == true)
                {
                    await _lsSubscriptionPerformanceDiagnosticAction.ExecuteGuarded((lsConnection.Result, market), cancellationToken);
                }
                await (_placeTradeDiagnosticAction?.ExecuteGuarded(market, cancellationToken) ?? Task.CompletedTask);
                await (_placeOrderPerformanceDiagnosticAction?.ExecuteGuarded(market, cancellationToken) ?? Task.CompletedTask);
            }

            // Runs only after every step has finished, so the logs and results it reads already
            // hold all of their output.
            SendResult();
        }

        /// <summary>
        /// Reads Logs and DiagnosticResults from DataContext, so a view model must be attached when
        /// this runs.
        /// </summary>
        private void SendResult()
        {
            AddMessage(LocalisationProvider.SendingResultsLbl);
            // Not awaited, so the command can complete before the results have been sent.
            _performanceDiagnosticSendAction.SendDiagnosticsResult(DataContext.Logs, DataContext.DiagnosticResults);
        }

        /// <summary>
        /// Shows the message as a line among the view model's results.
        /// </summary>
        private void AddMessage(string message) => DataContext.DiagnosticResults.Add(new PerformanceDiagnosticResultPO(message, string.Empty));
    }
}
