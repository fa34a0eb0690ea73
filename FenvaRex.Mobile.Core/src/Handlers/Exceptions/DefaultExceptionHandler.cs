/*
 * Acts as the global fallback handler. It declines failures that carry a non-empty server error
 * message. For all others it walks the default handlers in the order they were passed in, and the
 * walk stops as soon as one of them marks handling as finished.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Default;
using FenvaRex.Mobile.Core.Handlers.Exceptions.Interfaces;

namespace FenvaRex.Mobile.Core.Handlers.Exceptions
{
    /// <summary>
    /// Offers a failure to the default handlers, the narrowest exception type first, so the one for
    /// System.Exception takes only what no other default takes. A failure that carries the server's
    /// own error is left to <see cref="CiServerExceptionHandler"/>.
    /// </summary>
    public class DefaultExceptionHandler : IGlobalExceptionHandler
    {
        private readonly IExceptionHandler[] _defaultHandlers;

        public DefaultExceptionHandler(
            TaskCanceledExceptionHandler taskCanceledExceptionHandler,
            OperationCanceledExceptionHandler operationCanceledExceptionHandler,
            ApiExceptionHandler apiExceptionHandler,
            CiNoInternetConnectionExceptionHandler noInternetConnectionExceptionHandler,
            HttpRequestExceptionHandler httpRequestExceptionHandler,
            WebExceptionHandler webExceptionHandler,
            CommonExceptionHandler commonExceptionHandler)
        {
            // The array order is the precedence: cancellation handlers come first, then API and
            // connectivity ones, and CommonExceptionHandler comes last, so it only sees what no
            // earlier handler finished.
            _defaultHandlers = new IExceptionHandler[]
            {
                taskCanceledExceptionHandler, operationCanceledExceptionHandler, apiExceptionHandler,
                noInternetConnectionExceptionHandler, httpRequestExceptionHandler, webExceptionHandler, commonExceptionHandler
            };
        }

        public object Context { get; set; }

        public bool IsValidContext(object context) => context != null;

        /// <summary>
        /// True when ServerErrorOf gives null, or a message that is null or empty. This is the
        /// exact complement of CiServerExceptionHandler.CanHandle, so the two never both accept the
        /// same failure.
        /// </summary>
        public async Task<bool> CanHandle(Exception exception) =>
            await CiServerExceptionHandler.ServerErrorOf(exception) is not { ErrorMessage: { Length: > 0 } };

        public async Task Handle(IExceptionHandlingAction exceptionHandlingAction)
        {
            var exception = ((IExceptionHandlingAction<Exception>)exceptionHandlingAction).Exception;
            foreach (var handler in _defaultHandlers)
            {
                if (!await handler.CanHandle(exception))
                {
                    continue;
                }

                await handler.Handle(exceptionHandlingAction);
                // A handler that handles the failure without setting HandlingShouldFinish lets the
                // later handlers in the list run on it too.
                if (exceptionHandlingAction.HandlingShouldFinish)
                {
                    return;
                }
            }
        }
    }
}
