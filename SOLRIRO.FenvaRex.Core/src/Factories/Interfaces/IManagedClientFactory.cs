namespace SOLRIRO.FenvaRex.Core.Factories.Interfaces
{
    public interface IManagedClientFactory
    {
        /// <summary>
        /// Points the managed clients at the REST API, trading and streaming base URLs.
        /// </summary>
        void UpdateConfiguration(string apiUrl, string tradingUrl, string streamingUrl);
    }
}
