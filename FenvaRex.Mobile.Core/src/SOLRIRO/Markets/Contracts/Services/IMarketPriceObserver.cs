using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Values;

namespace SOLRIRO.Markets.Contracts.Services
{
    /// <summary>
    /// The live price of one market (details screens and the close action read it).
    /// </summary>
    public interface IMarketPriceObserver
    {
        IObservable<MarketPrice> GetMarketPriceObservable(int marketId);

        Task<MarketPrice> GetMarketPrice(int marketId);
    }
}
