namespace FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces
{
    /// <summary>
    /// The user's unread inbox campaigns, as the screens' inbox badge interactions pass them on.
    /// </summary>
    public interface IUnreadInboxCampaignsPO
    {
    }
}
