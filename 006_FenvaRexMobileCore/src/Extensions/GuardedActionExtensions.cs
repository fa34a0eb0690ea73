using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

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
    }
}
