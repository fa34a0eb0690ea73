/*
 * Sends the price alert builder's log entries through the Microsoft logging interface to an NLog
 * logger named after that builder, matching each level by its ordinal.
 */
using System;
using Microsoft.Extensions.Logging;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    public partial class CreatePriceAlertCommandBuilder
    {
        private static readonly ILogger Log = new NLogLogger(NLog.LogManager.GetLogger(nameof(CreatePriceAlertCommandBuilder)));

        /// <summary>
        /// The command's log entries go to the app's NLog logger.
        /// </summary>
        private sealed class NLogLogger : ILogger
        {
            private readonly NLog.Logger _logger;

            public NLogLogger(NLog.Logger logger) => _logger = logger;

            public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;

            public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None;

            /// <summary>
            /// Both level enums share ordinals 0 to 5, so Warning (3) maps to NLog Warn; None (6)
            /// is capped to 5 and logs as Fatal.
            /// </summary>
            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) =>
                _logger.Log(NLog.LogLevel.FromOrdinal(Math.Min((int)logLevel, 5)), exception, formatter(state, exception));
        }
    }
}
