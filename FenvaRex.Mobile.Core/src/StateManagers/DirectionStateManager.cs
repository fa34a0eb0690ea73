/*
 * Colours a trade Direction: Buy reads the shared profit colour key from the theme repository, and
 * every other Direction value reads the loss colour key.
 */
using System.Drawing;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class DirectionStateManager : ProfitAndLossStateManagerBase<Direction>
    {
        public DirectionStateManager(IThemeRepository themeRepository)
            : base(themeRepository)
        {
        }

        public override Color GetValue(Direction state, object parameter)
        {
            return state == Direction.Buy ? ThemeRepository[ProfitColor] : ThemeRepository[LossColor];
        }
    }
}
