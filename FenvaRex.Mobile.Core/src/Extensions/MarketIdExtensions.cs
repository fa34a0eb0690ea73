using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class MarketIdExtensions
    {
        extension(IMarket market)
        {
            /// <summary>
            /// The market's id, as the V2 ticket names it.
            /// </summary>
            public int MarketId => market.Id;
        }
    }
}
