/*
 * Handles every API exception from the delete-with-undo price-alert command builder the same way,
 * without looking at its status or content. It publishes an ExceptionMessage with the
 * PriceAlertDeleteFailed text, marks handling finished and returns a completed task.
 */
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using MvvmCross.Plugin.Messenger;
using Refit;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.PriceAlerts
{
    [ExceptionHandlerFor(
        typeof(IDeleteWithUndoPriceAlertCommandBuilder))]
    public class DeletePriceAlertFailedHandler : ExceptionHandler<ApiException>
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IMvxMessenger _mvxMessenger;

        public DeletePriceAlertFailedHandler(
            IMvxMessenger mvxMessenger,
            ILocalizationProvider localizationProvider)
        {
            _mvxMessenger = mvxMessenger;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// The server refused the delete: the user is told and the handling ends here.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<ApiException> exceptionHandlingAction)
        {
            // FailedActionSource and WasPageChangedSinceActionStart are taken from the handling
            // action and passed into the message for its receiver.
            _mvxMessenger.Publish(new ExceptionMessage(this, exceptionHandlingAction.Exception, _localizationProvider["PriceAlertDeleteFailed"],
                exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
