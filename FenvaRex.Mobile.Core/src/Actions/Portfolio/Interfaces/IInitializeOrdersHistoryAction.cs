using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces
{
    /// <summary>
    /// What callers of InitializeOrdersHistoryAction use of it.
    /// </summary>
    public interface IInitializeOrdersHistoryAction : IGuardedDataContextAction<IOrdersViewModel>
    {
    }
}
