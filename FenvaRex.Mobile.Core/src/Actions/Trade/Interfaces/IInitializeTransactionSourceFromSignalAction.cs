using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of InitializeTransactionSourceFromSignalAction use of it.
    /// </summary>
    public interface IInitializeTransactionSourceFromSignalAction : IGuardedDataContextAction<ITransactionViewModelBase, ISmartSignalPO>
    {
    }
}
