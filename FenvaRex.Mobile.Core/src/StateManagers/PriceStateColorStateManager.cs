/*
 * Turns a PriceState into a theme colour in two steps: the enum's integer value indexes the
 * StatefulTextColor table of the MarketCellPricesSuperscript label scheme, and the entry found
 * there is the key looked up in the theme repository.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Schemes.Labels;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class PriceStateColorStateManager : ColorStateManagerBase<PriceState>
    {
        public PriceStateColorStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(PriceState state, object parameter)
        {
            var labelColorState = LabelSchemes.MarketCellPricesSuperscript.StatefulTextColor[(int)state];

            return ThemeRepository[labelColorState];
        }
    }
}
