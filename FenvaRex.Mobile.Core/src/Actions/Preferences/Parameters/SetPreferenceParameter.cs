/*
 * Carries what is needed to store a preference and then apply a matching setting. The setting
 * expression and value go to the base parameter, while the value to store and its storage key are
 * kept here.
 */
using System;
using System.Linq.Expressions;

namespace FenvaRex.Mobile.Core.Actions.Preferences.Parameters
{
    public class SetPreferenceParameter<TSetting, TPreferenceValue> : SetSettingParameter<TSetting>
    {
        public SetPreferenceParameter(Expression<Func<TSetting>> expression, TSetting settingValue,
            TPreferenceValue preferenceSettingValue, string preferenceKey) : base(expression, settingValue)
        {
            PreferenceSettingValue = preferenceSettingValue;
            PreferenceKey = preferenceKey;
        }

        public TPreferenceValue PreferenceSettingValue { get; }

        public string PreferenceKey { get; }
    }

    /// <summary>
    /// Shortcut for when the stored value has the same type as the setting: the one settingValue is
    /// passed as both.
    /// </summary>
    public class SetPreferenceParameter<TSetting> : SetPreferenceParameter<TSetting, TSetting>
    {
        public SetPreferenceParameter(Expression<Func<TSetting>> expression, TSetting settingValue, string preferenceKey)
            : base(expression, settingValue, settingValue, preferenceKey)
        {
        }
    }
}
