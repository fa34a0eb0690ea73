/*
 * Starts work as tasks and provides delays, each with and without a CancellationToken.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface ITaskFactory
    {
        /// <summary>
        /// Every CreateAndRun and Delay form has a matching overload that takes a
        /// CancellationToken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task CreateAndRun(Action action);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task CreateAndRun(Action action, CancellationToken cancellationToken);

        /// <summary>
        /// An async lambda fits both Action and Func&lt;Task&gt;, and C# picks this
        /// Func&lt;Task&gt; overload, so the lambda's own Task is passed along instead of being
        /// discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task CreateAndRun(Func<Task> function);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task CreateAndRun(Func<Task> function, CancellationToken cancellationToken);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> CreateAndRun<TResult>(Func<Task<TResult>> function);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> CreateAndRun<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Delay(TimeSpan delay);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Delay(TimeSpan delay, CancellationToken cancellationToken);

        /// <summary>
        /// The int is in milliseconds, so 1500 means one and a half seconds, the same span as
        /// TimeSpan.FromSeconds(1.5).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Delay(int millisecondsDelay);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Delay(int millisecondsDelay, CancellationToken cancellationToken);
    }
}
