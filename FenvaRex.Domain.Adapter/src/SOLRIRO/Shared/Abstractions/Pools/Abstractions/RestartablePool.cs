/*
 * Adds a restart cycle to a pool and reports its progress. Restart emits Restarting, cancels the
 * current token source, runs the subclass's RestartSafe through the base executor, then emits
 * Restarted to subscribers.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using SOLRIRO.Shared.Abstractions.Pools.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Pools.Abstractions
{
    public abstract class RestartablePool<T> :
        Pool<T>,
        IRestartablePool

    {
        private Subject<IRestartablePool.Event> _eventSubject = new Subject<IRestartablePool.Event>();

        protected abstract Task RestartSafe();

        public async Task Restart()
        {
            // If the pool was never initialized, a restart does nothing and emits no events.
            if (!Initialized)
                return;

            Emit(IRestartablePool.Event.Restarting);

            CancellationTokenSource?.Cancel();


            await ExecuteSafeWithoutCancellation(SetUpCancellationTokenSource, RestartSafe);

            Emit(IRestartablePool.Event.Restarted);
        }

        public IDisposable Subscribe(IObserver<IRestartablePool.Event> observer)
        {
            return _eventSubject.Subscribe(observer);
        }

        /// <summary>
        /// Disposing the subject drops every current subscription, so after a clear, observers must
        /// subscribe again to get restart events.
        /// </summary>
        protected override Task ClearSafe()
        {
            _eventSubject.Dispose();
            _eventSubject = new Subject<IRestartablePool.Event>();
            return Task.CompletedTask;
        }

        private void Emit(IRestartablePool.Event @event)
        {
            _eventSubject.OnNext(@event);
        }
    }
}
