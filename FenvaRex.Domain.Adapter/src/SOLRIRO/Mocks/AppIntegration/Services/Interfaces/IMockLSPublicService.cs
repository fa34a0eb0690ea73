namespace SOLRIRO.Mocks.AppIntegration.Services.Interfaces
{
    /// <summary>
    /// Tells the mock streaming server what the app did, so that it streams the matching updates.
    /// </summary>
    public interface IMockLSPublicService
    {
        void BroadcastOrderAccepted(int orderId);
    }
}
