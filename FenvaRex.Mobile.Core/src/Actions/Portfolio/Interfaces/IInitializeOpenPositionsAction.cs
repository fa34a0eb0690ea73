using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces
{
    /// <summary>
    /// What callers of InitializeOpenPositionsAction use of it.
    /// </summary>
    public interface IInitializeOpenPositionsAction : IGuardedDataContextAction<IPositionsViewModel>
    {
    }
}
