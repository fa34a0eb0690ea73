using System;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Adapter.Pools
{
    /// <summary>
    /// Runs the queued actions one after another, in the order they were added.
    /// </summary>
    public class TasksQueue
    {
        private readonly object _lock = new object();
        private Task _last = Task.CompletedTask;

        public void AddAction(Action action) => AddFuncAsync(() => { action(); return Task.FromResult(true); });

        public Task<TResult> AddFuncAsync<TResult>(Func<Task<TResult>> func)
        {
            lock (_lock)
            {
                var task = _last.ContinueWith(_ => func(), TaskScheduler.Default).Unwrap();
                _last = task;
                return task;
            }
        }
    }
}
