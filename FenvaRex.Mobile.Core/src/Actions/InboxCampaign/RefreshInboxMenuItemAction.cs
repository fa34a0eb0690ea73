/*
 * Finds the menu's inbox entries and puts the unread count on them. An entry is either an item
 * tagged as inbox or the inbox item that a header carries. When at least one entry is found, the
 * unread count is fetched once from the inbox service and a badge built from it is set on each
 * entry.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign
{
    /// <summary>
    /// Puts the number of unread inbox campaigns on the menu's inbox entry.
    /// </summary>
    public class RefreshInboxMenuItemAction : GuardedAction<IMenuSectionPO[]>, IRefreshInboxMenuItemAction
    {
        private readonly ILocalyticsInboxService _localyticsInboxService;

        public RefreshInboxMenuItemAction(ILocalyticsInboxService localyticsInboxService)
        {
            _localyticsInboxService = localyticsInboxService;
        }

        protected override async Task Execute(IMenuSectionPO[] parameter, CancellationToken cancellationToken = default)
        {
            // A header adds its InboxMenuItem rather than itself. Items that are neither a header
            // nor an IMenuItemPO become null, and the null-conditional Tag check drops them.
            var inboxItems = parameter
                .SelectMany(section => section.MenuItems)
                .Select(item => item is IMenuHeaderPO header ? header.InboxMenuItem : item as IMenuItemPO)
                .Where(item => item?.Tag == MenuItemTags.TagInbox)
                .ToList();
            // Returning here skips the service call when the menu has no inbox entry.
            if (inboxItems.Count == 0)
                return;

            var unread = await _localyticsInboxService.FetchNumberOfUnreadMessages();
            // Every entry gets a badge built from the same count.
            inboxItems.ForEach(item => item.BadgePO = BadgePO.FromNumber(unread));
        }
    }
}
