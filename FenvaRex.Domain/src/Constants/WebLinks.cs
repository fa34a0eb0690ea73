/*
 * Two fixed URLs: an external charting site and the blank page.
 */
namespace FenvaRex.Domain.Constants
{
    public static class WebLinks
    {
        public const string TradingView = "https://www.tradingview.com/?utm_source=gain-mobile";
        public const string BlankPageUrl = "about:blank";
    }
}
