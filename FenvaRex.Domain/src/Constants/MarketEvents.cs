/*
 * One event name string, for updating market info.
 */
namespace FenvaRex.Domain.Constants
{
    public static class MarketEvents
    {
        public const string UpdateMarketInfo = "updateMarketInfo";
    }
}
