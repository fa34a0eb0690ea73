/*
 * Tracks one task and one cancellation source per key. StartAndMonitor starts a fetch with a
 * linked token, and GetResult returns that task or a completed default. StopAllTasks cancels every
 * source and forgets all entries.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Interfaces;

namespace FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService
{
    /// <summary>
    /// Keeps the last task started under each key; a key never started gives the default result.
    /// </summary>
    public class TasksMonitoringService : ITasksMonitoringService
    {
        private readonly ConcurrentDictionary<TaskMonitoringKey, Task> _tasks = new();
        private readonly ConcurrentDictionary<TaskMonitoringKey, CancellationTokenSource> _cancellations = new();

        public void StartAndMonitor<T>(TaskMonitoringKey taskMonitoringKey, Func<CancellationToken, Task<T>> fetchData, CancellationToken cancellationToken = default)
        {
            // Linked, so the fetch is cancelled by either the caller's token or StopAllTasks.
            // Starting a key again replaces both of its entries without cancelling the earlier
            // source.
            var cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _cancellations[taskMonitoringKey] = cancellation;
            _tasks[taskMonitoringKey] = fetchData(cancellation.Token);
        }

        public Task StopAllTasks()
        {
            foreach (var cancellation in _cancellations.Values)
                cancellation.Cancel();
            // After clearing, every key reads as default until it is started again.
            _cancellations.Clear();
            _tasks.Clear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// A send-and-forget task (the push token's) has no result; its key reads true once done.
        /// </summary>
        public Task RefreshTaskStatus(TaskMonitoringKey taskMonitoringKey)
        {
            _tasks[taskMonitoringKey] = Task.FromResult(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The cast needs T to match the stored task's result type; after RefreshTaskStatus, only
        /// bool fits.
        /// </summary>
        public Task<T> GetResult<T>(TaskMonitoringKey taskMonitoringKey) =>
            _tasks.TryGetValue(taskMonitoringKey, out var task) ? (Task<T>)task : Task.FromResult(default(T));
    }
}
