using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;

namespace FenvaRex.Mobile.Core.Actions.Positions.Interfaces
{
    /// <summary>
    /// What callers of InitializeClosePositionsViewModelAction use of it.
    /// </summary>
    public interface IInitializeClosePositionsViewModelAction : IGuardedDataContextAction<IClosePositionViewModel>
    {
    }
}
