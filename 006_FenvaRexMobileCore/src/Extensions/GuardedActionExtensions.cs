using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// How the screens, commands and actions hand an action where it was started from, and run it.
    /// </summary>
    public static class GuardedActionExtensions
    {
        /// <summary>
        /// The action reports the origin given as where it was started from; returns the action.
        /// </summary>
        public static T AttachInvocationOrigin<T>(this T action, InvocationOrigin invocationOrigin)
        {
            (action as IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.InvocationOrigin, invocationOrigin);
            return action;
        }

        public static Task<TResult> ExecuteAsync<TResult>(this IGuardedResultAction<TResult> action, CancellationToken cancellationToken = default) =>
            action.ExecuteGuarded(cancellationToken);
    }
}
