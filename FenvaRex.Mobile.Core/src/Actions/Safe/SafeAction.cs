/*
 * Runs a plain delegate through the guarded-action pipeline. The class is marked to ignore any
 * exception the delegate throws.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Safe.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;

namespace FenvaRex.Mobile.Core.Actions.Safe
{
    [IgnoreAnyException]
    public class SafeAction : GuardedAction<Action>, ISafeAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SafeAction()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override System.Threading.Tasks.Task Execute(Action parameter, System.Threading.CancellationToken cancellationToken = default)
        {
            // Runs the delegate synchronously and then returns a completed task; the cancellation
            // token is never checked.
            parameter();
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
