using System;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Utilities
{
    /// <summary>
    /// Runs an action once the given delay has passed without a newer Debounce call; Cancel drops
    /// the pending one.
    /// </summary>
    public sealed class DebounceDispatcher
    {
        private readonly int _delayMilliseconds;
        private CancellationTokenSource _pending;

        public DebounceDispatcher(int delayMilliseconds)
        {
            _delayMilliseconds = delayMilliseconds;
        }

        public void Debounce(Action action)
        {
            var pending = new CancellationTokenSource();
            Interlocked.Exchange(ref _pending, pending)?.Cancel();
            Task.Delay(_delayMilliseconds, pending.Token).ContinueWith(
                _ => action(),
                pending.Token,
                TaskContinuationOptions.OnlyOnRanToCompletion,
                TaskScheduler.Default);
        }

        public void Cancel() => Interlocked.Exchange(ref _pending, null)?.Cancel();
    }
}
