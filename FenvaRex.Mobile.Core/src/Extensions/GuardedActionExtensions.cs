using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// How the commands run a guarded action that gives a result.
    /// </summary>
    public static class GuardedActionExtensions
    {
        public static Task<TResult> ExecuteAsync<TResult>(this IGuardedResultAction<TResult> action, CancellationToken cancellationToken = default) =>
            action.ExecuteGuarded(cancellationToken);

        public static Task<TResult> ExecuteAsync<TParameter, TResult>(this IGuardedResultAction<TParameter, TResult> action, TParameter parameter) =>
            action.ExecuteGuarded(parameter);

        /// <summary>
        /// Runs the action on the data context attached to it.
        /// </summary>
        public static Task<TResult> ExecuteAsync<TParameter, TResult>(this IGuardedResultAction<TParameter, TResult> action, CancellationToken cancellationToken = default) =>
            action.ExecuteGuarded((action as IExecutionContextHolder)?.ExecutionContext is { } context
                ? context.Retrieve<TParameter>(ExecutionContextKeys.DataContext, default)
                : default, cancellationToken);
    }
}
