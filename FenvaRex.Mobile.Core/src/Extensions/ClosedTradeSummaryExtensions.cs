using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// The formatting a closed-trade summary uses for its close price and profit or loss.
    /// </summary>
    public static class ClosedTradeSummaryExtensions
    {
        /// <summary>
        /// A price with as many decimals as the market's tick has.
        /// </summary>
        public static IFormattedDecimal CreateSpreadPrice(this IFormattedDecimalFactory factory, decimal price, decimal tick)
        {
            var decimals = (decimal.GetBits(tick)[3] >> 16) & 0xFF;
            return factory.Create(price, decimals);
        }

        public static string Brand(this IFormattedDecimal value) => value?.FormattedValue;

        /// <summary>
        /// The same amount in the given currency (by its ISO code when known, else by its id).
        /// </summary>
        public static Money ConvertToMoney(this IMoneyFactory factory, Money money, int currencyId, string currencyIsoCode)
        {
            return string.IsNullOrEmpty(currencyIsoCode)
                ? factory.Create(money.Value, currencyId)
                : factory.Create(money.Value, currencyIsoCode);
        }

        extension(Money money)
        {
            /// <summary>
            /// The amount rounded to whole cents, as shown in short texts.
            /// </summary>
            public Money ShortMoney => new Money(decimal.Round(money.Value, 2), money.Currency);
        }

        public static string FormatMoney(this Money money) => money.FormattedWithShortCurrencySymbol;
    }
}
