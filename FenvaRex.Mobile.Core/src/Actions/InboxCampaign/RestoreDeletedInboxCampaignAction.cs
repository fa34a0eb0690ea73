using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign
{
    /// <summary>
    /// Takes a deleted campaign off the list and marks it pending; the view answers the holder's
    /// will-restore interaction (the undo), and a restored campaign goes back to its place.
    /// </summary>
    public class RestoreDeletedInboxCampaignAction : IRestoreDeletedInboxCampaignAction
    {
        public async Task DoRestoreDeletedCampaignAction(RestoreDeletedInboxCampaignActionParameter parameter)
        {
            var holder = parameter.InboxCampaignsHolder;
            var inboxCampaign = parameter.InboxCampaignPO;
            var index = holder.InboxCampaigns.IndexOf(inboxCampaign);

            inboxCampaign.SoftDeleted = true;
            holder.InboxCampaignsToBeRemoved.Add(inboxCampaign);
            holder.InboxCampaigns.Remove(inboxCampaign);

            var willRestore = new TaskCompletionSource<bool>();
            holder.WillRestoreInteraction.Raise(willRestore);
            if (!await willRestore.Task)
                return;

            inboxCampaign.SoftDeleted = false;
            holder.InboxCampaignsToBeRemoved.Remove(inboxCampaign);
            holder.InboxCampaigns.Insert(index, inboxCampaign);
        }
    }
}
