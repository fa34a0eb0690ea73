/*
 * Maps a bool to a theme colour: true reads the "errorColor" entry from the theme repository and
 * false reads "neutralTextColor".
 */
using FenvaRex.Mobile.Core.StateManagers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Drawing;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class BoolErrorStateManager : ColorStateManagerBase<bool>
    {
        public BoolErrorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(bool state, object parameter)
        {
            return state ? ThemeRepository["errorColor"] : ThemeRepository["neutralTextColor"];
        }
    }
}
