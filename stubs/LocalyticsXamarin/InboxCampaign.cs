// Stand-in for the Localytics SDK's inbox campaign (LocalyticsXamarin.Common.IInboxCampaign): only the members the app reads.
namespace LocalyticsXamarin.Common
{
    public interface IInboxCampaign
    {
        long CampaignId { get; }
        long SortOrder { get; }
        string Title { get; }
        string Summary { get; }
        string ThumbnailUrl { get; }
        string ThumbnailPlaceholder { get; }
        DateTime? ReceivedDate { get; }
        long FormatFilter { get; }
    }
}
