/*
 * Produces values that pair a number with its display string. Create optionally rounds and trims
 * zeros before formatting, and CreatePrice rounds to the price precision and can split the digits
 * into a main string and a superscript string. Both return shared empty instances for null input
 * and store the original, unrounded number as Value, so only the display shows rounding.
 */
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Factories;

public class FormattedDecimalFactory : IFormattedDecimalFactory
{
    /// <summary>
    /// Read only when a price splits at superscript index 0, to get the separator.
    /// </summary>
    private readonly IPlatformCulture _platformCulture;

    public FormattedDecimalFactory(IPlatformCulture platformCulture)
    {
        _platformCulture = platformCulture;
    }

    public static IFormattedDecimal EmptyDecimal => FormattedDecimal.Empty;

    public static IFormattedDecimal EmptyPriceDecimal => PriceFormattedDecimal.Empty;

    public IFormattedDecimal Create(decimal? decimalValue, int? decimalPrecision, bool truncateTrailingZeroes = false)
    {
        if (!decimalValue.HasValue)
        {
            return FormattedDecimal.Empty;
        }

        decimal value = decimalValue.Value;

        if (decimalPrecision != null)
        {
            value = decimalValue.Value.RoundOffToSpecifiedDecimalPlaces(decimalPrecision.Value);
        }

        // Trimming comes after rounding, so it works on the rounded value.
        if (truncateTrailingZeroes)
        {
            value = value.TruncateTrailingZeros();
        }

        var formattedValue = value.FromDecimalToString();

        return new FormattedDecimal(decimalValue.Value, formattedValue);
    }

    public IFormattedDecimal CreatePrice(decimal? decimalValue, int? pricePrecision,
        int? fractionalPipSuperscriptIndex)
    {
        if (!decimalValue.HasValue)
        {
            return PriceFormattedDecimal.Empty;
        }

        var value = decimalValue.Value;

        if (pricePrecision != null)
        {
            value = decimalValue.Value.RoundOffToSpecifiedDecimalPlaces(pricePrecision.Value);
        }

        string formattedValue;
        var fractionalPips = string.Empty;

        // This is a lifted nullable comparison: if either side is null the test is false and no
        // split happens, and the index must be strictly below the precision.
        if (fractionalPipSuperscriptIndex != null && fractionalPipSuperscriptIndex < pricePrecision)
        {
            // The main part is cut from the rounded value, so a carry from rounding reaches the
            // leading digits as well as the superscript digits.
            var fractionalValue = value.TruncateWithSpecifiedDecimalPlaces(
                fractionalPipSuperscriptIndex.Value);
            formattedValue = fractionalValue.FromDecimalToString();
            if (fractionalPipSuperscriptIndex == 0)
            {
                formattedValue += _platformCulture.GetNumberFormatInfo().CurrencyDecimalSeparator;
            }

            // This works on the text of the fraction. For example, with index 3 a fraction
            // printing as 0.12345 loses "0." to give "12345", and Substring(3) leaves "45" as the
            // superscript digits.
            fractionalPips = value.GetDecimalFraction()
                .ToString(System.Globalization.CultureInfo.InvariantCulture).Replace("0.", string.Empty)
                .Substring(fractionalPipSuperscriptIndex.Value);
        }
        else
        {
            formattedValue = value.FromDecimalToString();
        }

        // fractionalPips stays empty when no split happened.
        return new PriceFormattedDecimal(decimalValue.Value.TruncateTrailingZeros(), formattedValue, fractionalPips);
    }
}
