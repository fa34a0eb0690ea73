/*
 * Handles failures from the create and update price-alert command builders, with the alert details
 * view model as context. Handle checks whether the exception carries one specific error-code
 * fragment. Only when it does, Handle publishes an ExceptionMessage with the alert-limit text and
 * finishes handling; otherwise it returns without touching anything.
 */
using FenvaRex.Mobile.Core.Bootstrap;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.PriceAlerts
{
    [ExceptionHandlerFor(
    typeof(ICreatePriceAlertCommandBuilder),
    typeof(IUpdatePriceAlertCommandBuilder))]
    public class CreatePriceAlertFailedHandler : ContextExceptionHandler<System.Exception, IPriceAlertDetailsViewModel>
    {
        /// <summary>
        /// The quotes are part of the constant, so the text given to Carries is the exact property
        /// fragment, with no space after the colon.
        /// </summary>
        private const string AlertsAmountLimitReachedErrorCode = "\"ErrorCode\":12009";
        private readonly ILocalizationProvider _localizationProvider;

        public CreatePriceAlertFailedHandler(ILocalizationProvider localizationProvider)
        {
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// A refusal for the alert limit tells the user so; any other failure goes on to the default
        /// handlers.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<System.Exception> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            // Returning early leaves HandlingShouldFinish as it was.
            if (!exception.Carries(AlertsAmountLimitReachedErrorCode))
                return Task.CompletedTask;

            // The messenger is resolved from the MvvmCross container at this point instead of
            // being injected, so it must already be registered by the time a matching failure
            // arrives.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new ExceptionMessage(this, exception, _localizationProvider["PriceAlertLimitReached"],
                exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
