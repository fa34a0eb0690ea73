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
