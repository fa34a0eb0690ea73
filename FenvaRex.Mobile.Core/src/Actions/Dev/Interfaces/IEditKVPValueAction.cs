using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Edits the overriding value of one key-value pair.
    /// </summary>
    public interface IEditKVPValueAction : IGuardedDataContextAction<IKVPSpoofingViewModel, string>
    {
    }
}
