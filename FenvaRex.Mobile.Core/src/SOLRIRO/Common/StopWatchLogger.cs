using System.Diagnostics;
using NLog;

namespace SOLRIRO.Common
{
    /// <summary>
    /// Times the security start-up batch and logs how long it took.
    /// </summary>
    public static class StopWatchLogger
    {
        private static readonly Logger Logger = LogManager.GetLogger(nameof(StopWatchLogger));

        public static Stopwatch InitializeSecurity() => Stopwatch.StartNew();

        public static void DisposeSecurity(Stopwatch stopwatch)
        {
            stopwatch.Stop();
            Logger.Info($"Security initialization took {stopwatch.ElapsedMilliseconds} ms");
        }
    }
}
