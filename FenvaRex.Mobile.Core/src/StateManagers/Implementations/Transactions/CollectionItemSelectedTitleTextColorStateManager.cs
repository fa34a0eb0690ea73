/*
 * Picks the tab layout's active text color for a selected collection item and the inactive text
 * color otherwise.
 */
using System.Drawing;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers.Implementations.Transactions;

public class CollectionItemSelectedTitleTextColorStateManager(IThemeRepository themeRepository) : ColorStateManagerBase<bool>(themeRepository)
{
    /// <summary>
    /// Sealed so subclasses cannot change the mapping. Both theme colors are read on every call
    /// before one is chosen.
    /// </summary>
    public sealed override Color GetValue(bool state, object? parameter)
    {
        var activeColor = ThemeRepository["tabLayoutTextColorActiveColor"];
        var inactiveColor = ThemeRepository["tabLayoutTextColorInactiveColor"];

        return state ?
            activeColor :
            inactiveColor;
    }
}
