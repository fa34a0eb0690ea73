namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The quantity the user last traded per market, kept in the client preferences.
    /// </summary>
    public interface IPreferredMarketQuantityService
    {
        void Init();

        void Clear();

        void UpdateInvestingClientServicePreferred();

        decimal? GetPreferredQuantity(int marketId);
    }
}
