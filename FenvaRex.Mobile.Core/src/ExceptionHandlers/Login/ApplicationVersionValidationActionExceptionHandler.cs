/*
 * Exception handler for the application-version validation step of log-in: it hands every
 * exception it receives to one shared extension method and returns that method's result from
 * OnHandle.
 */
using FenvaRex.Mobile.Core.Actions.Interfaces.Login;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using NLog;
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Login
{
    [ExceptionHandlerFor(
        typeof(IApplicationVersionValidationAction))]
    public class ApplicationVersionValidationActionExceptionHandler : ExceptionHandler<Exception>
    {
        /// <summary>
        /// NLog logger named after this class; it is static, so every instance shares it.
        /// </summary>
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        protected override bool OnHandle(Exception exception) => exception.HandleApplicationVersionValidationActionFailure();
    }
}
