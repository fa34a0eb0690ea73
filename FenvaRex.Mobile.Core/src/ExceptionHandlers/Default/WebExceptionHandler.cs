/*
 * Turns a WebException into a user notification. Without internet access it publishes the
 * no-connection message. Otherwise it publishes an error message that carries the exception's own
 * text, the failed action's source and whether the page changed since the action started. On
 * either path it marks the handling as finished.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using SOLRIRO.FenvaRex.Common.Enums;
using System.Net;
using System.Net.Http;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Plugin.Messenger;
using NLog;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    /// <summary>
    /// Default handler for WebException; the connectivity watcher lets it react to offline state.
    /// </summary>
    [DefaultExceptionHandler]
    public class WebExceptionHandler : ExceptionHandler<WebException>
    {
        /// <summary>
        /// Carries both kinds of notification to their subscribers.
        /// </summary>
        private readonly IMvxMessenger _messenger;
        
        private readonly IConnectivityWatcher _connectivityWatcher;
        /// <summary>
        /// Both arguments are resolved by the container and stored as given.
        /// </summary>
        public WebExceptionHandler(IMvxMessenger messenger, IConnectivityWatcher connectivityWatcher)
        {
            _messenger = messenger;
            _connectivityWatcher = connectivityWatcher;
        }

        public override Task Handle(IExceptionHandlingAction<WebException> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            // Any access level other than Internet counts as offline, so a limited connection also
            // gets the no-connection message.
            if (_connectivityWatcher.CurrentNetworkAccess != NetworkAccess.Internet)
            {
                _messenger.Publish(new NoInternetConnectionMessage(this, exception));
            }
            else
            {
                // The shown text is the exception's own message, not a localized entry as in the
                // API and HTTP handlers.
                _messenger.Publish(new ExceptionMessage(this, exception, exception.Message,
                    exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            }

            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
