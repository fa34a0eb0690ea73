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
    }
}
