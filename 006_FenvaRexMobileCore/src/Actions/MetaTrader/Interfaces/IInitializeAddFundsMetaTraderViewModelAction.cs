using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces
{
    /// <summary>
    /// What callers of InitializeAddFundsMetaTraderViewModelAction use of it.
    /// </summary>
    public interface IInitializeAddFundsMetaTraderViewModelAction : IGuardedDataContextAction<IAddFundsMetaTraderViewModel>
    {
    }
}
