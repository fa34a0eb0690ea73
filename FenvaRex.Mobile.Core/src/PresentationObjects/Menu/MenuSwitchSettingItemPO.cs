/*
 * A switch row whose text comes from a translation key. Its command passes the new state to
 * targetAction and then raises IsOn; it never assigns IsOn itself.
 */
using System;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu
{
    public class MenuSwitchSettingItemPO : MenuSwitchItemPO
    {
        public MenuSwitchSettingItemPO(bool initialValue, string key, Action<bool> targetAction)
        {
            Text = LocalizationProvider[key];
            IsOn = initialValue;
            SwitchOnChangedCommand = new MvxCommand<bool>(value =>
            {
                targetAction?.Invoke(value);
                // Bindings read IsOn again after targetAction has run.
                RaisePropertyChanged(nameof(IsOn));
            });
        }
    }
}
