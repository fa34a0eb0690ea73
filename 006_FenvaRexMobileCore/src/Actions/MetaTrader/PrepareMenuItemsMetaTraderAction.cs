using FenvaRex.Mobile.Core.Actions.Menu;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader
{
    /// <summary>
    /// Adds no members of its own, so the menu items come entirely from PrepareMenuItemsAction.
    /// </summary>
    public class PrepareMenuItemsMetaTraderAction
        : PrepareMenuItemsAction,
          IPrepareMenuItemsMetaTraderAction
    {
    }
}
