namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces
{
    /// <summary>
    /// Market and his data adapter subscription
    /// </summary>
    public interface IPriceSubscription : ISubscription
    {
        /// <summary>
        /// Id of market
        /// </summary>
        int MarketId { get; }
    }
}
