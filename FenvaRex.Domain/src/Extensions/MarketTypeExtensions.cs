using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Extensions
{
    public static class MarketTypeExtensions
    {
        /// <summary>
        /// An option market carries the Option flag in its market type.
        /// </summary>
        public static bool IsOptionMarket(this IMarket market) =>
            (market.MarketType & MarketType.Option) == MarketType.Option;
    }
}
