namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces
{
    /// <summary>
    /// Client account and his data adapter subscription
    /// </summary>
    public interface IClientAccountSubscription : ISubscription
    {
        /// <summary>
        /// Id client account
        /// </summary>
        int ClientAccountId { get; }
    }
}
