/*
 * Catch-all default handler for any exception. Each exception is logged at debug level, and then
 * the watcher's current network access decides what is published. Anything other than Internet
 * access publishes the no-internet message. Otherwise it publishes an exception message with the
 * localized unknown-error text, the failed action source and the page-change flag. Either way,
 * handling is marked finished.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using SOLRIRO.FenvaRex.Common.Enums;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using MvvmCross.Plugin.Messenger;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    [DefaultExceptionHandler]
    public class CommonExceptionHandler : ExceptionHandler<System.Exception>
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IMvxMessenger _messenger;
        private readonly SOLRIRO.FenvaRex.Common.IConnectivityWatcher _connectivityWatcher;

        /// <summary>
        /// Logger named after the class's full type name.
        /// </summary>
        private static Logger AnotarLogger = LogManager.GetLogger(typeof(CommonExceptionHandler).FullName);

        public CommonExceptionHandler(
            ILocalizationProvider localizationProvider,
            IMvxMessenger messenger,
            SOLRIRO.FenvaRex.Common.IConnectivityWatcher connectivityWatcher)
        {
            _localizationProvider = localizationProvider;
            _messenger = messenger;
            _connectivityWatcher = connectivityWatcher;
        }

        /// <summary>
        /// Without internet the no-connection message is published; otherwise the unknown-error
        /// message.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<System.Exception> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            AnotarLogger.Debug(exception, exception.Message);
            // Checked at handling time, not when the failure happened: an exception thrown online
            // but handled after the connection drops still gets the no-internet message.
            if (_connectivityWatcher.CurrentNetworkAccess != NetworkAccess.Internet)
            {
                _messenger.Publish(new NoInternetConnectionMessage(this, exception));
            }
            else
            {
                _messenger.Publish(new ExceptionMessage(this, exception, _localizationProvider["UnknownErrorMessage"],
                    exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            }

            // Set on both branches, after the message has been published.
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
