using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces
{
    /// <summary>
    /// What callers of RefreshInboxMenuItemAction use of it.
    /// </summary>
    public interface IRefreshInboxMenuItemAction : IGuardedAction<IMenuSectionPO[]>
    {
    }
}
