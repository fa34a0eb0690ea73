/*
 * Starts every TaskExecutionWrapper in a list and awaits them together, throwing only when none
 * succeeded, then gathers each wrapper's Result under its Key.
 */
using FenvaRex.Domain.Adapter.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Adapter.Extensions
{
    public static class TaskExecutionWrapperExtensions
    {
        public static async Task ExecuteAllAndThrowIfAllFailed<TKey, TValue>(this IList<TaskExecutionWrapper<TKey, TValue>> executionWrappers)
        {
            await Task.WhenAll(executionWrappers.Select(task => task.ExecuteAsync()));

            // All is true for an empty list, so zero wrappers also throw, while one success among
            // many avoids the exception.
            if (executionWrappers.All(x => !x.IsSuccessful))
            {
                var exceptionToThrow = new CiException($"All tasks from {nameof(executionWrappers)} failed.");
                throw exceptionToThrow;
            }
        }

        public static IDictionary<TKey, TValue> ToResultsDictionary<TKey, TValue>(
            this IEnumerable<TaskExecutionWrapper<TKey, TValue>> executionWrappers)
        {
            // Every wrapper is included regardless of IsSuccessful, and a duplicate Key makes
            // ToDictionary throw ArgumentException.
            return executionWrappers.ToDictionary(
                executionWrapper => executionWrapper.Key,
                executionWrapper => executionWrapper.Result);
        }
    }
}
