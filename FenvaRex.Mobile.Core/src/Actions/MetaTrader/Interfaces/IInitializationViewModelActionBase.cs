/*
 * A guarded data-context action over any data context type that also exposes an Initialized flag.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces
{
    public interface IInitializationViewModelActionBase<TDataContext> : IGuardedDataContextAction<TDataContext>
    {
        bool Initialized { get; }
    }
}
