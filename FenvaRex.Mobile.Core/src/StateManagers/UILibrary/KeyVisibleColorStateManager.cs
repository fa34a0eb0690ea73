/*
 * Picks black or white to contrast with the theme colour stored under the state key: black only
 * when its red, green and blue channels all exceed 220, so (230, 230, 230) gives black and (230,
 * 230, 200) gives white.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers.UILibrary
{
    public class KeyVisibleColorStateManager : ColorStateManagerBase<string>
    {
        public KeyVisibleColorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(string state, object parameter)
        {
            return IsBrightColour(ThemeRepository[state])
                ? Color.Black
                : Color.White;
        }

        private static bool IsBrightColour(Color color)
        {
            return color.B > 220 && color.G > 220 && color.R > 220;
        }
    }
}
