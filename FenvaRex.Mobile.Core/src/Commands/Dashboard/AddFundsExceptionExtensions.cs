using System;
using NLog;

namespace FenvaRex.Mobile.Core.Commands.Dashboard
{
    /// <summary>
    /// A failure to build the add-funds button leaves the screen without one: it is logged, not shown.
    /// </summary>
    internal static class AddFundsExceptionExtensions
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static void HandleException(this Exception exception) =>
            Logger.Warn(exception, "The add funds button could not be built.");
    }
}
