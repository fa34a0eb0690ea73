namespace FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces
{
    /// <summary>
    /// Keeps the user's inbox campaigns in step with the marketing SDK.
    /// </summary>
    public interface IInboxCampaignsService
    {
        void Clear();

        /// <summary>
        /// Forgets the campaigns kept on the device (Clear).
        /// </summary>
        void ClearStoredCampaigns() => Clear();

        /// <summary>
        /// Has the marketing SDK read its inbox afresh, so the campaigns shown next are its latest.
        /// </summary>
        void SyncDataFromLocalytics();
    }
}
