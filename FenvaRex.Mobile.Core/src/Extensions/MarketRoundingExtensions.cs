using System;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// Rounds the values a stop or limit is given in: prices to the market's price decimals (when it has them),
    /// points to its quantity decimals, amounts to their currency's digits.
    /// </summary>
    public static class MarketRoundingExtensions
    {
        public static decimal RoundSpreadMarketPrice(this IMarket market, decimal price) =>
            market.PriceDecimalPlaces is int decimals ? Math.Round(price, decimals, MidpointRounding.AwayFromZero) : price;

        public static decimal RoundSpreadMarketSize(this IMarket market, decimal size) =>
            Math.Round(size, market.QuantityDecimalPlaces, MidpointRounding.AwayFromZero);

        public static decimal RoundCurrency(this ICurrency currency, decimal amount) =>
            Math.Round(amount, currency.DecimalDigits, MidpointRounding.AwayFromZero);
    }
}
