using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Preferences.Interfaces
{
    /// <summary>
    /// What callers of SetSettingAction use of it.
    /// </summary>
    public interface ISetSettingAction<T> : IGuardedAction<SetSettingParameter<T>>
    {
    }
}
