using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Conversion rate between two currencies, quoted on a market. Bid and Offer are null when that
    /// side is not quoted.
    /// </summary>
    public interface IFxConversionRate
    {
        int FromCurrencyId { get; }
        int ToCurrencyId { get; }
        int MarketId { get; }
        decimal? Bid { get; }
        decimal? Offer { get; }

        /// <summary>
        /// Returns true if this conversion rate can convert to this currency
        /// </summary>
        /// <param name="currencyId"></param>
        /// <returns></returns>
        bool HasCurrency(int currencyId);
        /// <summary>
        /// Direction chooses which quoted side is used, so a buy and a sell convert at different
        /// rates.
        /// </summary>
        decimal GetConversionRateToCurrency(Direction direction, int toCurrencyId);
        /// <summary>
        /// Same as the method above but gives the rate from the given currency; check HasCurrency
        /// first.
        /// </summary>
        decimal GetConversionRateFromCurrency(Direction direction, int fromCurrencyId);

        /// <summary>
        /// Indicates if the conversion rate is available
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        bool IsConversionRateAvailable(Direction direction);
    }
}
