/*
 * Maps a bool to a theme colour through two overridable keys, reading the true key or the false
 * key from the theme repository, so subclasses only need to change the keys.
 */
using FenvaRex.Mobile.Core.StateManagers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Drawing;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class BoolStateManager : ColorStateManagerBase<bool>
    {
        public BoolStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        protected virtual string FalseColorKey => "errorColor";

        protected virtual string TrueColorKey => "neutralTextColor";

        public override Color GetValue(bool state, object parameter)
        {
            return state ? ThemeRepository[TrueColorKey] : ThemeRepository[FalseColorKey];
        }
    }
}
