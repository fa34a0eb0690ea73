/*
 * Chooses the news date text color from a boolean: false gives the unread date color and true
 * gives the read date color.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers.News;

public class NewsDateTimeColorStateManager(IThemeRepository themeRepository) : ColorStateManagerBase<bool>(themeRepository)
{
    public override System.Drawing.Color GetValue(bool state, object? parameter)
    {
        if (!state)
        {
            return ThemeRepository["newsUnreadDateTextColor"];
        }

        return ThemeRepository["newsReadDateTextColor"];
    }
}
