/*
 * Declares an action that Run starts and Cancel stops.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System;

namespace FenvaRex.Domain.Adapter.Timers.Interfaces
{
    public interface IDelayedAction
    {
        void Run();
        void Cancel();
    }
}
