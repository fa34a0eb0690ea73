/*
 * Merges repeated calls that share a name, so that only one SampleAction per name is in flight at
 * a time. Entries are kept in a process-wide concurrent dictionary keyed by name. A call that
 * finds an unfinished entry passes its action to that entry and returns at once. The call that
 * created the entry awaits the entry's Task, then disposes and removes whatever entry is stored
 * under that name once its Task is null or complete.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Domain.Adapter.Factories.Interfaces;

namespace FenvaRex.Mobile.Core.Orchestrators
{
    public static class SampledActionsOrchestrator
    {
        static readonly ConcurrentDictionary<string, SampleAction> Actions = new ConcurrentDictionary<string, SampleAction>();

        /// <summary>
        /// The wrapper calls action and hands the returned task to FireAndForget instead of
        /// awaiting it.
        /// </summary>
        public static Task Sample(
            ITimerWrapperFactory timerWrapperFactory,
            Func<Task> action,
            string name,
            int throttlingDelayMs = 200,
            bool isThrottling = false)
            => Sample(
                timerWrapperFactory,
                () => action().FireAndForget(),
                name,
                throttlingDelayMs,
                isThrottling);

        public static async Task Sample(
            ITimerWrapperFactory timerWrapperFactory,
            Action action,
            string name,
            int throttlingDelayMs = 200,
            bool isThrottling = false)
        {
            // An entry whose Task is null counts as not running, because null == false is false,
            // so a new sample is built.
            if (Actions.TryGetValue(name, out var existing) && existing.Task?.IsCompleted == false)
            {
                existing.Sample(action);
                return;
            }

            var sample = SampleAction.GetSampleAction(timerWrapperFactory, action, throttlingDelayMs, isThrottling);
            Actions.TryAdd(name, sample);

            await sample.Task;

            // The stored entry may be a different instance from sample, so its own Task is checked
            // before it is disposed.
            if (!Actions.TryGetValue(name, out var updatedSample))
            {
                return;
            }

            if (updatedSample.Task == null || (updatedSample.Task?.IsCompleted ?? false))
            {
                updatedSample.Dispose();
                Actions.TryRemove(name, out _);
            }
        }
    }
}
