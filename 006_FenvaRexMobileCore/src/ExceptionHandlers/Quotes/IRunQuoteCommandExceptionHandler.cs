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
    }
}
