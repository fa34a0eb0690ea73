using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    /// <summary>
    /// What callers of NavigateToClosePositionAction use of it.
    /// </summary>
    public interface INavigateToClosePositionAction : IGuardedAction<IClosePositionsPrepareParams>
    {
    }
}
