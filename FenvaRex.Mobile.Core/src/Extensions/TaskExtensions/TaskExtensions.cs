using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Extensions.TaskExtensions
{
    public static class TaskExtensions
    {
        #region Members

        public static void FireAndForget(this Task task)
        {
        }

        public static void FireAndForget(this ConfiguredTaskAwaitable task)
        {
        }

        /// <summary>
        /// Starts the task without waiting for it; a failure is logged, not thrown to the caller.
        /// </summary>
        public static void SafeFireAndForget(System.Func<Task> task) => _ = RunLoggedAsync(task);

        private static async Task RunLoggedAsync(System.Func<Task> task)
        {
            try
            {
                await task();
            }
            catch (System.Exception exception)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(exception);
            }
        }

        /// <summary>
        /// The task's result, or the default value when the task does not complete normally.
        /// </summary>
        public static async Task<T> WaitDefault<T>(this Task<T> task)
        {
            try
            {
                return await task;
            }
            catch (System.Exception)
            {
                return default;
            }
        }

        #endregion Members
    }
}
