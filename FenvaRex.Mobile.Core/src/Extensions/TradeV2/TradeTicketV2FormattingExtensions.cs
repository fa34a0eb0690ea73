using System.Globalization;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Localization.Constants;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// How the V2 ticket shows its amounts (in the amount's currency, at the places given), its units and its steps.
    /// </summary>
    public static class TradeTicketV2FormattingExtensions
    {
        /// <summary>
        /// The amount and its currency, e.g. "1,234.50 USD"; none for an empty amount.
        /// </summary>
        public static string FormatLocalizedValue(this Money money, int decimalPlaces, ILocalizationProvider localizationProvider) =>
            money.IsEmpty ? null : $"{money.Value.ToString("N" + decimalPlaces, CultureInfo.CurrentCulture)} {money.Currency?.ISO}".TrimEnd();

        /// <summary>
        /// A charge is shown as the amount taken, whatever its sign.
        /// </summary>
        public static string FormatChargeAmount(this Money money, int decimalPlaces, ILocalizationProvider localizationProvider) =>
            money.IsEmpty ? null : new Money(System.Math.Abs(money.Value), money.Currency).FormatLocalizedValue(decimalPlaces, localizationProvider);

        /// <summary>
        /// The fees' label; none for empty fees.
        /// </summary>
        public static string FormatChargeAmountLabel(this Money money, ILocalizationProvider localizationProvider) =>
            money.IsEmpty ? null : localizationProvider[LocalizationKeys.OrderConfirmationFeesLabel];

        /// <summary>
        /// The number with exactly the decimal places given, e.g. "0.01".
        /// </summary>
        public static string FormatDecimalPlaces(this decimal value, int decimalPlaces) =>
            value.ToString("F" + decimalPlaces, CultureInfo.CurrentCulture);

        /// <summary>
        /// A number of the market's units at its size precision.
        /// </summary>
        public static string GetQuantityFormatted(this IMarket market, decimal quantity) =>
            quantity.ToString("N" + market.QuantityDecimalPlaces, CultureInfo.CurrentCulture);
    }
}
