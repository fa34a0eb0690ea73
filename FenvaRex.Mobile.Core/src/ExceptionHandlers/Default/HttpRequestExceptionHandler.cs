/*
 * Default handler for HTTP request failures, following the same pattern as the catch-all handler.
 * It logs the exception at debug level, then picks the message from the current network access.
 * Without Internet access the no-internet message goes out. With it, an exception message is
 * published carrying the localized HTTP-error text, the failed action source and whether the page
 * changed since the action began.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using SOLRIRO.FenvaRex.Common.Enums;
using System.Net.Http;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Base;
using DryIoc.Messages;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    [DefaultExceptionHandler]
    public class HttpRequestExceptionHandler : ExceptionHandler<HttpRequestException>
    {
        private readonly IMvxMessenger _messenger;
        private readonly ILocalizationProvider _localizationProvider;

        private readonly IConnectivityWatcher _connectivityWatcher;

        private static Logger AnotarLogger = LogManager.GetLogger(typeof(HttpRequestExceptionHandler).FullName);

        public HttpRequestExceptionHandler(
            IMvxMessenger messenger,
            ILocalizationProvider localizationProvider,
            IConnectivityWatcher connectivityWatcher)
        {
            _messenger = messenger;
            _localizationProvider = localizationProvider;
            _connectivityWatcher = connectivityWatcher;
        }

        public override Task Handle(IExceptionHandlingAction<HttpRequestException> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            AnotarLogger.Debug(exception, exception.Message);
            // Any access state other than Internet counts as offline here, whatever the HTTP
            // failure was.
            if (_connectivityWatcher.CurrentNetworkAccess != NetworkAccess.Internet)
            {
                _messenger.Publish(new NoInternetConnectionMessage(this, exception));
            }
            else
            {
                // The text is looked up by the HttpErrorMessage key on every failure rather than
                // cached.
                _messenger.Publish(new ExceptionMessage(this, exception, _localizationProvider["HttpErrorMessage"],
                    exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            }

            // Handling ends on both branches once the message is published.
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
