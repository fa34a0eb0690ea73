/*
 * Wraps one inbox campaign for display. Most properties read straight through to the wrapped
 * campaign on each access. State and SoftDeleted are kept on this object instead, and only State
 * raises a change notification.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using LocalyticsXamarin.Common;
using System;

namespace FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox
{
    public class InboxCampaignPO : POBase, IInboxCampaignPO
    {
        /// <summary>
        /// Fixed for the object's life; the pass-through properties read it on every access.
        /// </summary>
        private readonly IInboxCampaign _inboxCampaign;
        private InboxCampaignState _state;

        public InboxCampaignPO(IInboxCampaign inboxCampaign)
        {
            _inboxCampaign = inboxCampaign;
        }

        public IInboxCampaign InboxCampaign => _inboxCampaign;

        public InboxCampaignState State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        /// <summary>
        /// Lists every value of the enum as a new array on each read.
        /// </summary>
        public InboxCampaignState[] ValidStates => Enum.GetValues<InboxCampaignState>();

        /// <summary>
        /// Set while a deleted campaign waits for its undo or its deletion.
        /// </summary>
        public bool SoftDeleted { get; set; }

        public long FormatFilter => _inboxCampaign.FormatFilter;

        public long SortOrder => _inboxCampaign.SortOrder;

        public long CampaignId => _inboxCampaign.CampaignId;

        public string TitleText => _inboxCampaign.Title;

        public string SummaryText => _inboxCampaign.Summary;

        public string ThumbnailUrl => _inboxCampaign.ThumbnailUrl;

        public string ThumbnailPlaceholder => _inboxCampaign.ThumbnailPlaceholder;

        /// <summary>
        /// Unwraps the campaign's received date through its Value.
        /// </summary>
        public DateTime ReceivedDate => _inboxCampaign.ReceivedDate.Value;
    }
}
