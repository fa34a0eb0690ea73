using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Preferences
{
    /// <summary>
    /// Sets a user setting from a parameter that pairs a selector expression with the value to
    /// store.
    /// </summary>
    public class SetSettingAction<T> : GuardedAction<SetSettingParameter<T>>, ISetSettingAction<T>

    {
        public SetSettingAction()
        {
        }
    }
}
