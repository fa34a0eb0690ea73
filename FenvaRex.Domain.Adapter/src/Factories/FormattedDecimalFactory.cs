/*
 * Turns nullable decimals into formatted values that carry both the number and its display text:
 * plain values, prices split into a main part and a superscript fractional-pip tail, and knockout
 * prices. Each entry point returns a shared empty instance when its input yields no value.
 * CreateKnockoutPrice asks the knockout calculator for a value and then formats it with the
 * market's price decimal places through Create. CreatePrice finds the decimal separator using the
 * platform culture's number format.
 */
using Mapster;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using System;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Extensions;

namespace FenvaRex.Domain.Adapter.Factories
{
    /// <summary>
    /// The attribute's false argument is passed as written; its effect is defined by the attribute.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class FormattedDecimalFactory : IFormattedDecimalFactory
    {
        #region Fields

        private readonly IPlatformCulture _platformCulture;
        private readonly IKnockoutPriceCalculator _knockoutPriceCalculator;

        #endregion

        #region Constructors

        public FormattedDecimalFactory(IPlatformCulture platformCulture, IKnockoutPriceCalculator knockoutPriceCalculator)
        {
            this._platformCulture = platformCulture;
            this._knockoutPriceCalculator = knockoutPriceCalculator;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A single shared instance with zero and empty text is returned for every missing plain or
        /// knockout value.
        /// </summary>
        public static IFormattedDecimal EmptyDecimal { get; } = new FormattedDecimal(decimal.Zero, string.Empty);

        /// <summary>
        /// Missing prices get the price type's own empty instance, so callers of CreatePrice always
        /// receive a PriceFormattedDecimal.
        /// </summary>
        public static IFormattedDecimal EmptyPriceDecimal { get; } = PriceFormattedDecimal.Empty;

        #endregion

        #region Methods

        public IFormattedDecimal Create(decimal? decimalValue, int? decimalPrecision, bool truncateTrailingZeroes = false)
        {
            // When TryGetValue yields nothing, no formatting happens at all.
            if (!decimalValue.TryGetValue(out var value))
                return EmptyDecimal;

            // Without trailing zeroes the value shows only the digits it has.
            if (truncateTrailingZeroes)
                value = value.TruncateTrailingZeros();
            // Precision is dropped when truncating, so the requested precision applies only when
            // trailing zeroes are kept.
            return new FormattedDecimal(value, value.FromDecimalToString(truncateTrailingZeroes ? null : decimalPrecision));
        }

        /// <summary>
        /// The digits after the superscript index, counted from the decimal separator, are the
        /// fractional pips shown as superscript.
        /// </summary>
        public IFormattedDecimal CreatePrice(decimal? decimalValue, int? pricePrecision, int? fractionalPipSuperscriptIndex)
        {
            if (!decimalValue.TryGetValue(out var value))
                return EmptyPriceDecimal;

            var formattedValue = value.FromDecimalToString(pricePrecision);
            // Ordinal search for the culture's separator; if formatting produced no separator, for
            // example an integer string, separatorIndex is -1 and nothing is split.
            var separatorIndex = formattedValue.IndexOf(_platformCulture.GetNumberFormatInfo().NumberDecimalSeparator, StringComparison.Ordinal);
            if (fractionalPipSuperscriptIndex.HasValue && separatorIndex >= 0)
            {
                // The split index is counted past the separator. Example: "1.23456" with index 3
                // gives 1 + 1 + 3 = 5, so the main text is "1.234" and the superscript is "56".
                var splitIndex = separatorIndex + 1 + fractionalPipSuperscriptIndex.Value;
                // When the split point is at or beyond the end, such as index 5 on "1.23456",
                // there is nothing to superscript and the fallback below is used.
                if (splitIndex < formattedValue.Length)
                    return new PriceFormattedDecimal(value, formattedValue.Substring(0, splitIndex), formattedValue.Substring(splitIndex));
            }

            return new PriceFormattedDecimal(value, formattedValue, string.Empty);
        }

        /// <summary>
        /// The knockout price is the price's distance from the knockout level, in the market's
        /// knockout direction.
        /// </summary>
        public IFormattedDecimal CreateKnockoutPrice(decimal? decimalValue, decimal? knockoutLevel, IMarket market)
        {
            // Both the price and the knockout level must have values, otherwise the plain empty
            // value is returned, not the price-type empty.
            if (!decimalValue.TryGetValue(out var value) || !knockoutLevel.TryGetValue(out var level))
                return EmptyDecimal;

            var knockoutPrice = _knockoutPriceCalculator.CalculateKnockoutPriceValue(value, level, market.BetPer,
                market.PointFactorDivisor, false, market.GetKnockoutMarketType());
            // Formatted with trailing zeroes kept, at the market's price precision.
            return Create(knockoutPrice, market.PriceDecimalPlaces);
        }

        #endregion
    }
}
