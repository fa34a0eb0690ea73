using System;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces
{
    /// <summary>
    /// One inbox campaign as the inbox screens and the inbox service use it.
    /// </summary>
    public interface IInboxCampaignPO
    {
        InboxCampaignState State { get; set; }

        InboxCampaignState[] ValidStates { get; }

        bool SoftDeleted { get; set; }

        long CampaignId { get; }

        long FormatFilter { get; }

        string TitleText { get; }

        string SummaryText { get; }

        DateTime ReceivedDate { get; }
    }
}
