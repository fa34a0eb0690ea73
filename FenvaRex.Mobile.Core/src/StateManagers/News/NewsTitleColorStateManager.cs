/*
 * Chooses the news title color from a boolean: false gives the general input value text color and
 * true gives the read news title color.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers.News;

public class NewsTitleColorStateManager(IThemeRepository themeRepository) : ColorStateManagerBase<bool>(themeRepository)
{
    public override System.Drawing.Color GetValue(bool state, object? parameter)
    {
        if (!state)
        {
            return ThemeRepository["inputValueTextColor"];
        }

        return ThemeRepository["newsReadTextColor"];
    }
}
