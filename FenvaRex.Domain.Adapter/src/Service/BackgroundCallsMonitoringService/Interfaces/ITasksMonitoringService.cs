using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Interfaces
{
    public interface ITasksMonitoringService
    {
        /// <summary>
        /// Starts fetchData under a key; GetResult later finds the task by that key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartAndMonitor<T>(
            TaskMonitoringKey taskMonitoringKey,
            Func<CancellationToken, Task<T>> fetchData,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// T should match the type used when the key was started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<T> GetResult<T>(TaskMonitoringKey taskMonitoringKey);

        /// <summary>
        /// Cancels the monitored tasks and forgets them, so they can be started again.
        /// </summary>
        Task StopAllTasks();

        /// <summary>
        /// Marks the work under the key as done, so the monitor sees it finished.
        /// </summary>
        Task RefreshTaskStatus(TaskMonitoringKey taskMonitoringKey);
    }
}
