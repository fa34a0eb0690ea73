using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using SOLRIRO.FenvaRex.Common.Extensions;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Default
{
    /// <summary>
    /// Marked as a default handler, so it applies to any Refit ApiException that no more specific
    /// handler claims.
    /// </summary>
    [DefaultExceptionHandler]
    public class ApiExceptionHandler : ExceptionHandler<Refit.ApiException>
    {
        private readonly IMvxMessenger _messenger;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly Lazy<ILogOutAction> _logOutAction;

        /// <summary>
        /// Logger is named after the full type name, so logging rules can target this handler
        /// alone.
        /// </summary>
        private static Logger AnotarLogger = LogManager.GetLogger(typeof(ApiExceptionHandler).FullName);

        /// <summary>
        /// The dependencies are resolved by the container; the messenger carries user
        /// notifications, the localization provider supplies their text and the log-out action
        /// ends a session the server refused.
        /// </summary>
        public ApiExceptionHandler(IMvxMessenger messenger, ILocalizationProvider localizationProvider, Lazy<ILogOutAction> logOutAction)
        {
            _messenger = messenger;
            _localizationProvider = localizationProvider;
            _logOutAction = logOutAction;
        }

        public override Task Handle(IExceptionHandlingAction<Refit.ApiException> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            AnotarLogger.Debug(exception, exception.Message);
            exceptionHandlingAction.HandlingShouldFinish = true;
            // The server refused the session (it ended it): the user is logged out, and the log-in screen says so.
            if (exception.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                _ = _logOutAction.Value.ExecuteGuarded(LogOutMode.ServerSideLogout);
                return Task.CompletedTask;
            }
            _messenger.Publish(new ExceptionMessage(this, exception, _localizationProvider["ApiErrorMessage"],
                exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            return Task.CompletedTask;
        }
    }
}
