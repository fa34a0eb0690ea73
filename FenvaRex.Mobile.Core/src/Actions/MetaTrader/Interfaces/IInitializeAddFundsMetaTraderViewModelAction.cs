using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces
{
    /// <summary>
    /// What callers of InitializeAddFundsMetaTraderViewModelAction use of it.
    /// </summary>
    public interface IInitializeAddFundsMetaTraderViewModelAction : IInitializationViewModelActionBase<IAddFundsMetaTraderViewModel>
    {
    }
}
