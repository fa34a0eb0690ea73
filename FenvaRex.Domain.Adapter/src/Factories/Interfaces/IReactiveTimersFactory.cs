/*
 * Creates a delayed action from an interval and the action to run, returned as IDelayedAction.
 */
using FenvaRex.Domain.Adapter.Timers;
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Timers.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories.Interfaces
{
    public interface IReactiveTimersFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDelayedAction CreateDelayedAction(TimeSpan interval, Action action);
    }
}
