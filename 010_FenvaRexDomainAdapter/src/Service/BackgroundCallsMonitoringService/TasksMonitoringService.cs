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

        public void StartAndMonitor<T>(TaskMonitoringKey taskMonitoringKey, Func<CancellationToken, Task<T>> fetchData, CancellationToken cancellationToken = default)
        {
            _tasks[taskMonitoringKey] = fetchData(cancellationToken);
        }

        public Task<T> GetResult<T>(TaskMonitoringKey taskMonitoringKey) =>
            _tasks.TryGetValue(taskMonitoringKey, out var task) ? (Task<T>)task : Task.FromResult(default(T));
    }
}
