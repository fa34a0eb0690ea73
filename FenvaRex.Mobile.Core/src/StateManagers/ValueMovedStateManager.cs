/*
 * Colours a ValueMoved state: Up reads the profit key, Down the loss key, and every other value
 * falls through the switch default to the neutral key from the shared base.
 */
using System.Drawing;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class ValueMovedStateManager : ProfitAndLossStateManagerBase<ValueMoved>
    {
        public ValueMovedStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(ValueMoved state, object parameter)
        {
            switch (state)
            {
                case ValueMoved.Down:
                    return ThemeRepository[LossColor];
                case ValueMoved.Up:
                    return ThemeRepository[ProfitColor];
                default:
                    return ThemeRepository[NeutralColor];
            }
        }
    }
}
