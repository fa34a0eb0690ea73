using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces
{
    /// <summary>
    /// What callers of OpenSmartSignalMenuAction use of it.
    /// </summary>
    public interface IOpenSmartSignalMenuAction : IGuardedAction<ISmartSignalPO>
    {
    }
}
