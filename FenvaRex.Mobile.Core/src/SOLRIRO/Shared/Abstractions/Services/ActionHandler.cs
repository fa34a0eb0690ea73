/*
 * Runs an asynchronous action and turns any failure into a false result plus a user-facing dialog.
 * HTTP, Refit API and other errors are logged at debug level and shown with localized text, chosen
 * partly by current network access. Cancellations are only logged.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
using Refit;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;

namespace SOLRIRO.Shared.Abstractions.Services
{
    public class ActionHandler : IActionHandler
    {
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();
        private readonly IConnectivityWatcher _connectivityWatcher;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IDialogService _dialogService;

        public ActionHandler(IConnectivityWatcher connectivityWatcher, ILocalizationProvider localizationProvider, IDialogService dialogService)
        {
            _connectivityWatcher = connectivityWatcher;
            _localizationProvider = localizationProvider;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Returns true only when the action completes without throwing; every caught exception
        /// ends in false. An exception thrown while a dialog is being shown is not caught here and
        /// reaches the caller.
        /// </summary>
        public async Task<bool> SafeExecute(Func<Task> action)
        {
            try
            {
                await action();
                return true;
            }
            catch (HttpRequestException httpEx)
            {
                AnotarLogger.DebugException("Method: 'Task<Boolean> SafeExecute(Func<Task>)'. Line: ~37. " + httpEx.Message, httpEx);
                // Network access is read after the failure. If Internet is available, the message
                // reports an HTTP error; if not, it reports a missing connection.
                var connectivity = _connectivityWatcher.CurrentNetworkAccess;

                await ShowOkDialog(
                    _localizationProvider["ErrorHasOccurred"],
                    connectivity == NetworkAccess.Internet ? _localizationProvider["HttpErrorMessage"] : _localizationProvider["NoInternetConnection"]);
            }
            catch (ApiException exApi)
            {
                AnotarLogger.DebugException("Method: 'Task<Boolean> SafeExecute(Func<Task>)'. Line: ~48. " + exApi.Message, exApi);

                await ShowOkDialog(_localizationProvider["ErrorHasOccurred"],
                        _localizationProvider["ApiErrorMessage"]);
            }
            catch (TaskCanceledException exTask)
            {
                // TaskCanceledException derives from OperationCanceledException, so this clause
                // must stay above the next one. Both cancellation cases return false without
                // showing a dialog.
                AnotarLogger.DebugException("Method: 'Task<Boolean> SafeExecute(Func<Task>)'. Line: ~55. " + exTask.Message, exTask);
            }
            catch (OperationCanceledException exCancellation)
            {
                AnotarLogger.DebugException("Method: 'Task<Boolean> SafeExecute(Func<Task>)'. Line: ~59. " + exCancellation.Message, exCancellation);
            }
            catch (Exception ex)
            {
                AnotarLogger.DebugException("Method: 'Task<Boolean> SafeExecute(Func<Task>)'. Line: ~63. " + ex.Message, ex);
                // Any other exception is reported as an unknown error when Internet access is
                // available, and as a connectivity problem when it is not.
                var connectivity = _connectivityWatcher.CurrentNetworkAccess;

                await ShowOkDialog(_localizationProvider["Error"], connectivity == NetworkAccess.Internet
                    ? _localizationProvider["UnknownErrorMessage"]
                    : _localizationProvider["NoInternetConnection"]);
            }

            return false;
        }

        /// <summary>
        /// Show Ok dialog.
        /// </summary>
        /// <param name="title">The title text.</param>
        /// <param name="message">The message text.</param>
        private Task ShowOkDialog(string title, string message)
        {
            // Builds a dialog with one localized Ok button. The returned task comes from the
            // dialog service, so a caller that awaits it waits on whatever completion that service
            // defines.
            var dialog = DialogBuilder.Builder
               .AddFirstButton(_localizationProvider["Ok"])
               .AddMessage(message)
               .AddTitle(title).Create();


            return _dialogService.ShowDialog(dialog);
        }

    }
}
