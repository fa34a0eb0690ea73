/*
 * Stores the delay and the task factory passed to its constructor, together with a lock object it
 * creates itself and a cancellation token source field that starts as null.
 */
using System;
using System.Threading;
using FenvaRex.Domain.Factories.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Utilities
{
  public sealed class FunctionDebouncer
  {
    private readonly object _lockObj;
    private readonly TimeSpan _delay;
    private readonly ITaskFactory _taskFactory;
    private CancellationTokenSource _cts;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FunctionDebouncer(TimeSpan delay, ITaskFactory taskFactory)
    {
      _lockObj = new object();
      _delay = delay;
      _taskFactory = taskFactory;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Cancel()
    {
    }
  }
}
