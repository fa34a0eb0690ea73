using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using NLog;
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Logout
{
    /// <summary>
    /// Priority zero defers to a higher-priority handler for logout; any exception type is
    /// accepted.
    /// </summary>
    [ExceptionHandlerFor(
        0, // Set ZERO ONLY for specific handlers which inherit from existing ExceptionHandler of higher priority. Look at the implementation of the handler for clarity.
        typeof(ILogOutAction))]
    public class LogoutCommandExceptionHandler : ExceptionHandler<Exception>
    {
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Decided by HandleNonActionableError, as for trade failures.
        /// </summary>
        protected override bool OnHandle(Exception exception) => exception.HandleNonActionableError();
    }
}
