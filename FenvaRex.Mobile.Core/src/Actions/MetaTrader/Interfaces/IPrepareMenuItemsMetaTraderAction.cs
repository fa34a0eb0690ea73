using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces
{
    /// <summary>
    /// What callers of PrepareMenuItemsMetaTraderAction use of it.
    /// </summary>
    public interface IPrepareMenuItemsMetaTraderAction : IPrepareMenuItemsAction
    {
    }
}
