using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values;

namespace FenvaRex.Domain.Factories.Interfaces
{
    /// <summary>
    /// Price creation is asynchronous, so callers must await it before reading the MarketPrice.
    /// </summary>
    public interface IMarketPriceFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<MarketPrice> Create(int marketId);

        /// <summary>
        /// The price of a market just made, from its own settings and prices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        MarketPrice Create(IMarket market);
    }
}
