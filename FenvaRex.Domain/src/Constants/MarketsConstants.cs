/*
 * Default result counts: 150 searched markets, 20 popular markets, 100 markets per tag.
 */
namespace FenvaRex.Domain.Constants
{
    public static class MarketsConstants
    {
        public const int DefaultNumberOfSearchedMarkets = 150;
        public const int DefaultNumberOfPopularMarkets = 20;
        public const int DefaultNumberOfMarketsForTag = 100;
    }
}
