using System;
using System.Threading.Tasks;
using NLog;

namespace FenvaRex.Mobile.Core.Utilities.Extensions
{
    public static class IgnoreTaskErrorsExtensions
    {
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Runs the action and logs, rather than throws, any error it ends with, naming the caller's
        /// type.
        /// </summary>
        public static async Task IgnoreTaskErrorsWithLog(this object caller, Func<Task> action)
        {
            try
            {
                await action().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                AnotarLogger.Error(ex, $"{caller?.GetType().Name}: ignored task error");
            }
        }
    }
}
