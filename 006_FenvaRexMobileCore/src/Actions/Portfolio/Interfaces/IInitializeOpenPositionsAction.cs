using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces
{
    /// <summary>
    /// What callers of InitializeOpenPositionsAction use of it.
    /// </summary>
    public interface IInitializeOpenPositionsAction : IGuardedDataContextAction<IPositionsViewModel>
    {
    }
}
