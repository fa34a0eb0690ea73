using System.Reactive.Concurrency;

namespace FenvaRex.Domain.Adapter.Timers
{
    /// <summary>
    /// The Rx schedulers the app runs timed work on.
    /// </summary>
    public class SchedulerProvider
    {
        public IScheduler DefaultTimer => DefaultScheduler.Instance;
    }
}
