/*
 * A disposable class built around a timer wrapper, a stored action, a throttling flag, a lock
 * object for disposal and a bool TaskCompletionSource created with each instance. The private
 * constructor takes a timer wrapper factory, a delay in milliseconds and the flag. Sample takes an
 * action, and TimerOnElapsed has the System.Timers Elapsed handler signature. All member bodies
 * are empty.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Timers;
namespace FenvaRex.Mobile.Core.Extensions
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Timers;

    public class SampleAction : IDisposable
    {
        private readonly bool _isThrottling;
        private readonly object _disposeLock = new object();
        private ITimerWrapper _timer;
        private Action _action;
        private TaskCompletionSource<bool> _taskCompletionSource = new TaskCompletionSource<bool>();

        public Task Task { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SampleAction(ITimerWrapperFactory timerWrapperFactory, int throttlingDelayMs, bool isThrottling)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sample(Action action)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
            { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
        }
    }
}
