using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// An option computed from a market (a stop loss given as a percentage of its price).
    /// </summary>
    public interface IMarketOption
    {
        void SetMarket(IMarket market);
    }
}
