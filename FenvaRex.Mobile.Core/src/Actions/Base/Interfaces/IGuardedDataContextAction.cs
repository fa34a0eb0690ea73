/*
 * Adds a read-only DataContext to the parameterless guarded action contract.
 */
namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IGuardedDataContextAction<TDataContext> : IGuardedAction
    {
        public TDataContext DataContext { get; }
    }
}
