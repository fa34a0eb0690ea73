/*
 * Adds a read-only DataContext to the parameterized guarded action contract.
 */
namespace FenvaRex.Mobile.Core.Actions.Base.Interfaces
{
    public interface IGuardedDataContextAction<TDataContext, TParameter> : IGuardedAction<TParameter>
    {
        public TDataContext DataContext { get; }
    }
}
