using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Common
{
    /// <summary>
    /// Small helpers the settings builders use on texts, navigation tasks and new objects.
    /// </summary>
    public static class SettingsExtensions
    {
        public static string JoinByCommaAndSpace(this IEnumerable<string> texts) => string.Join(", ", texts);

        /// <summary>
        /// The task's result, or the default when it was cancelled.
        /// </summary>
        public static async Task<T> OrDefaultIfCancelled<T>(this Task<T> task)
        {
            try
            {
                return await task.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        /// <summary>
        /// True when the task ended normally (not faulted or cancelled) with a true result.
        /// </summary>
        public static bool IsDefaultResult(this Task<bool> task) => task.Status == TaskStatus.RanToCompletion && task.Result;

        /// <summary>
        /// Applies the step to the object and hands the object on.
        /// </summary>
        public static T With<T>(this T item, Action<T> step)
        {
            step(item);
            return item;
        }
    }
}
