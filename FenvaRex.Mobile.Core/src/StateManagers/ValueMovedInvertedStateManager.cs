/*
 * Colours a ValueMoved state with profit and loss swapped: Down reads the profit key, Up the loss
 * key, and any other value the neutral key, the reverse of ValueMovedStateManager's Up and Down
 * mapping.
 */
using System.Drawing;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class ValueMovedInvertedStateManager : ProfitAndLossStateManagerBase<ValueMoved>
    {
        public ValueMovedInvertedStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(ValueMoved state, object parameter)
        {
            switch (state)
            {
                case ValueMoved.Down:
                    return ThemeRepository[ProfitColor];
                case ValueMoved.Up:
                    return ThemeRepository[LossColor];
                default:
                    return ThemeRepository[NeutralColor];
            }
        }
    }
}
