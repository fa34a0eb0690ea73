using FenvaRex.Mobile.Core.Actions.Trade;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Property.Interfaces;
using NLog;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Quotes
{
    /// <summary>
    /// Catches any quote failure, with the quote properties as context.
    /// </summary>
    [ExceptionHandlerFor(typeof(RunQuoteDataContextResultAction))]
    public class IRunQuoteCommandExceptionHandler : ContextExceptionHandler<System.Exception, IQuoteProperties>
    {
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A failed quote ends its run on the screen: the loading stops and no price countdown shows; the failure goes on to the
        /// default handlers, which tell the user.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<System.Exception> exceptionHandlingAction)
        {
            AnotarLogger.Warn(exceptionHandlingAction.Exception);
            if (((IExceptionHandler)this).Context is IQuoteProperties quoteProperties)
            {
                quoteProperties.StopLoading();
                quoteProperties.TradeErrorText = null;
                quoteProperties.ExecutionCompleted = true;
            }

            return Task.CompletedTask;
        }
    }
}
