using System;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Utilities
{
    /// <summary>
    /// Runs an action once the given delay has passed without a newer Debounce call; Cancel drops
    /// the pending one. The waiting is FunctionDebouncer's.
    /// </summary>
    public sealed class DebounceDispatcher
    {
        private readonly FunctionDebouncer _debouncer;

        public DebounceDispatcher(int delayMilliseconds)
        {
            _debouncer = new FunctionDebouncer(TimeSpan.FromMilliseconds(delayMilliseconds), new SOLRIRO.Shared.Abstractions.Factories.TaskFactory());
        }

        public void Debounce(Action action) => _ = _debouncer.Debounce(() =>
        {
            action();
            return Task.CompletedTask;
        });

        public void Cancel() => _debouncer.Cancel();
    }
}
