using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of AddSignalToFavouriteAction use of it.
    /// </summary>
    public interface IAddSignalToFavouriteAction : IGuardedAction<ISmartSignalPO>
    {
    }
}
