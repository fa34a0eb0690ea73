using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Preferences.Interfaces
{
    /// <summary>
    /// What callers of SavePreferenceAction use of it.
    /// </summary>
    public interface ISavePreferenceAction<TPreferenceValue> : IGuardedAction<SetPreferenceParameter<bool, TPreferenceValue>>
    {
    }
}
