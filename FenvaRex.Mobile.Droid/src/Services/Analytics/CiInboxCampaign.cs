/*
 * Adapts a Localytics Android inbox campaign to the shared IInboxCampaign interface by forwarding
 * each property to the wrapped object on every read, so setting Read writes straight through to
 * the underlying campaign.
 */
using FenvaRex.Mobile.Core.PresentationObjects;
using LocalyticsMaui.Android;

namespace FenvaRex.Mobile.Droid.Services.Analytics
{
    public class CiInboxCampaign : IInboxCampaign
    {
        private readonly InboxCampaign _campaign;

        public CiInboxCampaign(InboxCampaign campaign)
        {
            _campaign = campaign;
        }

        public bool Read { get => _campaign.Read; set => _campaign.Read = value; }
        public string TitleText => _campaign.Title;
        public string SummaryText => _campaign.Summary;
        public bool HasCreative => _campaign.HasCreative;
        public bool IsPushToInboxCampaign => _campaign.IsPushToInboxCampaign;
        public bool IsDeleted => _campaign.IsDeleted;
        /// <summary>
        /// Divides the received date's Time value by 1000 to convert milliseconds to seconds, e.g.
        /// 5000 becomes 5.
        /// </summary>
        public double ReceivedDate => _campaign.ReceivedDate.Time / 1000;
        /// <summary>
        /// A null URI gives a null string here and for CreativeFilePath, not an exception.
        /// </summary>
        public string ThumbnailUrl => _campaign.ThumbnailUri?.ToString();
        public long SortOrder => _campaign.SortOrder;
        public string DeepLinkURL => _campaign.DeepLinkUrl;
        public string CreativeFilePath => _campaign.CreativeFilePath?.ToString();
        public long CampaignId => _campaign.CampaignId;
        public string Name => _campaign.Name;
        /// <summary>
        /// Returns the wrapped binding object itself.
        /// </summary>
        public object Handle => _campaign;
    }
}
