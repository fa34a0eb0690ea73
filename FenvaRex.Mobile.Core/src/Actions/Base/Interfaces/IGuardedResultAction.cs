/*
 * Declares two guarded actions that run asynchronously and produce a result. One takes no input
 * and the other takes a parameter. Both accept a cancellation token that defaults to none.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IGuardedResultAction<TResult> : IAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> ExecuteGuarded(CancellationToken cancellationToken = default);
    }

    public interface IGuardedResultAction<TParameter, TResult> : IAction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TResult> ExecuteGuarded(TParameter parameter, CancellationToken cancellationToken = default);
    }
}
