/*
 * Colours a decimal amount by its sign: above zero reads the profit key, exactly zero the neutral
 * key and below zero the loss key, so 12.5 gives profit and -0.01 gives loss.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class ProfitAndLossStateManager : ProfitAndLossStateManagerBase<decimal>
    {
        public ProfitAndLossStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(decimal state, object parameter)
        {
            if (state > decimal.Zero)
            {
                return ThemeRepository[ProfitColor];
            }

            return state == decimal.Zero ? ThemeRepository[NeutralColor] : ThemeRepository[LossColor];
        }
    }
}
