using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Removes the override of one key-value pair.
    /// </summary>
    public interface IRemoveKVPValueAction : IGuardedDataContextAction<IKVPSpoofingViewModel, string>
    {
    }
}
