using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces
{
    /// <summary>
    /// What callers of ClearSmartSignalsAction use of it.
    /// </summary>
    public interface IClearSmartSignalsAction : IGuardedDataContextAction<ISmartSignalsViewModel>
    {
    }
}
