using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces
{
    /// <summary>
    /// What callers of InitializeTradesHistoryAction use of it.
    /// </summary>
    public interface IInitializeTradesHistoryAction : IGuardedDataContextAction<IPositionsViewModel>
    {
    }
}
