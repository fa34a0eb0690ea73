using MvvmCross;
using MvvmCross.Base;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Utilities
{
    /// <summary>
    /// Resolves the dispatcher on each access instead of caching it.
    /// </summary>
    [ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public static class TaskUtils
    {
        private static IMvxMainThreadAsyncDispatcher MainThreadDispatcher =>
            Mvx.IoCProvider!.Resolve<IMvxMainThreadAsyncDispatcher>();

        /// <summary>
        /// Runs the function and returns how long it took.
        /// </summary>
        public static async System.Threading.Tasks.Task<System.TimeSpan> TimeElapsed(System.Func<System.Threading.Tasks.Task> function)
        {
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            await function();
            return stopwatch.Elapsed;
        }

        /// <summary>
        /// Runs the function and returns its result with how long it took.
        /// </summary>
        public static async System.Threading.Tasks.Task<(T, System.TimeSpan)> TimeElapsed<T>(System.Func<System.Threading.Tasks.Task<T>> function)
        {
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            var result = await function();
            return (result, stopwatch.Elapsed);
        }
    }
}
