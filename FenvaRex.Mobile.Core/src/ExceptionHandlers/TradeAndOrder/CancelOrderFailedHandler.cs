/*
 * Turns an ApiException raised while cancelling an order into a user-facing error. Handle reads
 * the exception from the handling action and builds a localized message. It publishes that message
 * through the MvvmCross messenger and marks the action as finished. The attribute ties the handler
 * to ICancelOrderCommandBuilder.
 */
namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    using MvvmCross.Commands;
    using MvvmCross.Plugin.Messenger;
    using Orchestrators.Interfaces;
    using ExceptionHandlers.Attributes;
    using ExceptionHandlers.Base;
    using PresentationObjects.Orders.Interfaces;
    using Refit;
    using System.Runtime.CompilerServices;
    using Commands.Orders.Interfaces;
    using Enums;
    using Localization.Interfaces;
    using Messenger.Messages.Commands;

    [ExceptionHandlerFor(typeof(ICancelOrderCommandBuilder))]
    public class CancelOrderFailedHandler : ExceptionHandler<ApiException>
    {
        private readonly IMvxMessenger _mvxMessenger;
        private readonly ILocalizationProvider _localizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelOrderFailedHandler(IMvxMessenger mvxMessenger, ILocalizationProvider localizationProvider)
        {
            _mvxMessenger = mvxMessenger;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// A refused cancel is told to the user as the order's cancellation error, with the
        /// server's reason when it gave one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Task Handle(IExceptionHandlingAction<ApiException> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            // Null or empty Content gives only the localized text. Otherwise the content follows
            // after one space, so a body of "Order not found" yields the localized text, a space,
            // then "Order not found".
            var message = string.IsNullOrEmpty(exception.Content)
                ? _localizationProvider["OrderCancellationError"]
                : $"{_localizationProvider["OrderCancellationError"]} {exception.Content}";
            // Besides the text, the message carries the handler, the original exception, the
            // action's source and whether the page changed since the action began.
            _mvxMessenger.Publish(new ExceptionMessage(this, exception, message,
                exceptionHandlingAction.FailedActionSource, exceptionHandlingAction.WasPageChangedSinceActionStart));
            // This flag on the action object passed in is the only state the handler writes back.
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
