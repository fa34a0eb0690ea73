/*
 * Runs an asynchronous delegate through the guarded-action pipeline. The class is marked to ignore
 * any exception the delegate throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Safe.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;

namespace FenvaRex.Mobile.Core.Actions.Safe
{
    [IgnoreAnyException]
    public class SafeTask : GuardedAction<Func<Task>>, ISafeTask
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SafeTask()
        {
        }

        /// <summary>
        /// Returns the delegate's own task without awaiting it, so faults surface through that
        /// task. The token is not passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task Execute(Func<Task> parameter, System.Threading.CancellationToken cancellationToken = default) =>
            parameter();
    }
}
