/*
 * Extends the parameterised guarded result action with a DataContext that the action exposes
 * alongside its parameter and result.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IGuardedDataContextResultAction<TDataContext, TParameter, TResult> : IGuardedResultAction<TParameter, TResult>
    {
        TDataContext DataContext { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
