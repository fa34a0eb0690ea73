using System;
using System.Threading.Tasks;
using Refit;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Base
{
    public abstract partial class ExceptionHandler<TException>
    {
        /// <summary>
        /// Whether a failed API call is dealt with; by default the synchronous hook decides, when the handler takes that exception.
        /// </summary>
        protected virtual Task<bool> OnHandle(ApiException exception) =>
            Task.FromResult(exception is TException typedException && OnHandle(typedException));

        /// <summary>
        /// A handler that does not write its own Handle lets its OnHandle decide; what it deals with ends the handling.
        /// </summary>
        private async Task HandleByOnHandle(IExceptionHandlingAction<TException> exceptionHandlingAction)
        {
            var exception = exceptionHandlingAction.Exception;
            var handled = exception is ApiException apiException ? await OnHandle(apiException) : OnHandle(exception);
            if (handled)
            {
                exceptionHandlingAction.HandlingShouldFinish = true;
            }
        }
    }
}
