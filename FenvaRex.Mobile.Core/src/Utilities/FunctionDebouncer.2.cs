/*
 * Runs a function only after a quiet period. Each Debounce call cancels the pending wait of the
 * previous call and starts its own, so in a burst only the last call's function runs, after the
 * delay. Cancel stops a pending wait without starting a new one. The lock makes swapping the token
 * source atomic across threads.
 */
using SOLRIRO.FenvaRex.Common.Extensions;
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Mobile.Core.Utilities;

public sealed class FunctionDebouncer(TimeSpan delay, ITaskFactory taskFactory)
{
    private readonly TimeSpan _delay = delay;
    private readonly ITaskFactory _taskFactory = taskFactory.NotNull();
    private CancellationTokenSource? _cts;
    private readonly object _lockObj = new();

    public async Task Debounce(Func<Task> function)
    {
        try
        {
            CancellationToken token;
            lock (_lockObj)
            {
                // Cancelling the previous source makes that earlier call's Delay throw, so its
                // function is not run.
                _cts?.Cancel();
                _cts = new CancellationTokenSource();
                token = _cts.Token;
            }

            // Uses the token taken under the lock, so a concurrent call or Cancel cannot swap it
            // before this line runs.
            await _taskFactory.Delay(_delay, token);
        }
        catch (Exception)
        {
            // ignored
            return;
        }

        // Reached only when the delay finished. Any exception from the delay, cancellation
        // included, returns before this line, while exceptions from the function itself reach the
        // caller.
        await function();
    }

    public void Cancel()
    {
        lock (_lockObj)
        {
            _cts?.Cancel();
            // With the source set to null, the next Debounce has nothing to cancel and starts a
            // fresh one.
            _cts = null;
        }
    }
}
