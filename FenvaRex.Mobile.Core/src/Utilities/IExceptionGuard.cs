/*
 * Runs async jobs under exception handling. Guard awaits a job, with optional finally and
 * on-exception callbacks, and has a generic form that returns a result. Handlers come as a lazily
 * built IExceptionHandler sequence. Context objects can be set for one handler type or given to
 * every handler that accepts them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;

namespace FenvaRex.Mobile.Core.Utilities
{
    public interface IExceptionGuard
    {
        /// <summary>
        /// Lazy delays building the handler sequence until its Value is first read.
        /// </summary>
        Lazy<IEnumerable<IExceptionHandler>> ExceptionHandlers { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Guard(
            object sender,
            Func<Task> job,
            Func<Task> onFinally = null,
            Func<Task> onException = null);


        /// <summary>
        /// Here onException returns Task&lt;TResult&gt;, so it can supply a result in place of the
        /// one from the failed job.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> Guard<TResult>(
            object sender,
            Func<Task<TResult>> job,
            Func<Task> onFinally = null,
            Func<Task<TResult>> onException = null);


        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetContextFor<THandler>(object context) where THandler : IExceptionHandler;


        [MethodImpl(MethodImplOptions.NoInlining)]
        void AssignContextToValidExceptionHandlers(object context);
    
        /// <summary>
        /// Reports an exception caught outside a guarded job.
        /// </summary>
        void Report(Exception exception);

        /// <summary>
        /// Records an exception that needs no handling, for later analysis.
        /// </summary>
        void Analyze(Exception exception);
    }
}
