/*
 * Pairs an inbox campaign presentation object with a snackbar id, and Deconstruct unpacks both in
 * one step, snackbar id first.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.InboxCampaign.Parameters.Interfaces
{
    public interface IInboxCampaignActionParameter
    {
        IInboxCampaignPO InboxCampaignPO { get;  }

        Guid SnackbarId { get; }

        void Deconstruct(out Guid snackbarId, out IInboxCampaignPO inboxCampaignPO);
    }
}
