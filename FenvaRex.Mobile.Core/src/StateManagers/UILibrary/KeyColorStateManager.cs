/*
 * Uses the string state directly as the theme key and returns whatever colour the theme repository
 * holds under it, ignoring the parameter.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers.UILibrary
{
    public class KeyColorStateManager : ColorStateManagerBase<string>
    {
        public KeyColorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(string state, object parameter)
        {
            return ThemeRepository[state];
        }
    }
}
