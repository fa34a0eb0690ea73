using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of InitializeTransactionActionBase use of it.
    /// </summary>
    public interface IInitializeTransactionActionBase : IGuardedDataContextAction<ITransactionViewModelBase>
    {
    }
}
