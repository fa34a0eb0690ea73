/*
 * Adds a read-only DataContext to the guarded result action contract.
 */
namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IGuardedDataContextResultAction<TDataContext, TResult> : IGuardedResultAction<TResult>
    {
        TDataContext DataContext { get; }
    }
}
