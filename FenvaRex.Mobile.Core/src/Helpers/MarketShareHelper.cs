using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;

namespace FenvaRex.Mobile.Core.Helpers
{
    /// <summary>
    /// Texts of a shared trade.
    /// </summary>
    public static class MarketShareHelper
    {
        /// <summary>
        /// The time left from the trade's current time to its expiry, in days, hours and minutes.
        /// </summary>
        public static FormattedText FormatCloseTimeExpiry(ShareableTradeModel trade)
        {
            var left = trade.ExpiryDateTime - trade.CurrentCurrencyDateTime;
            return new FormattedText($"{left.Days}d {left.Hours}h {left.Minutes}m", LabelStyle.Default);
        }
    }
}
