using System;
using System.Threading.Tasks;
using NLog;

namespace FenvaRex.Mobile.Libs.Miscellaneous.Extensions
{
    public static class LazyExtensions
    {
        /// <summary>
        /// The value when it was made, without making it.
        /// </summary>
        public static T GetValueIfSet<T>(this Lazy<T> lazy) where T : class => lazy.IsValueCreated ? lazy.Value : null;
    }

    public static class TaskExceptionExtensions
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A task the screen does not wait for: its failure is logged under the screen's name.
        /// </summary>
        public static void SubscribeExceptionHandler(this Task task, object view) =>
            task.ContinueWith(failed => Logger.Error(failed.Exception, $"{view?.GetType().Name} failed"), TaskContinuationOptions.OnlyOnFaulted);
    }
}
