/*
 * Checks how FormattedDecimalFactory rounds. An invariant-culture formatter is installed through
 * the static DecimalFormatterExtension, so the expected texts do not depend on the machine's
 * culture.
 */
using System.Globalization;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Factories;

namespace FenvaRex.Tests.MobileCore;

public class FormattedDecimalFactoryTests
{
    /// <summary>
    /// Only FromDecimalToString is implemented; any call to the other members throws and fails the
    /// test.
    /// </summary>
    internal class InvariantFormatter : IDecimalFormatterService
    {
        public string FromDecimalToString(decimal? dec, int? precision = null, string currencySymbol = "") =>
            currencySymbol + dec?.ToString(CultureInfo.InvariantCulture);
        public string FromDecimalToPercentsString(decimal? dec) => throw new NotSupportedException();
        public string FromDecimalToPercentsStringWithoutDecimalPlaces(decimal? dec) => throw new NotSupportedException();
        public string FromDecimalToStringWithLimitPrecision(decimal? dec, int limitPrecision) => throw new NotSupportedException();
    }

    [Fact]
    public void CreateRoundsToPrecisionAndDropsTrailingZerosButKeepsTheValue()
    {
        DecimalFormatterExtension.SetImplementation(new InvariantFormatter());

        // 2.4999 at two places rounds to 2.50, and dropping the trailing zero gives "2.5". Value
        // keeps the unrounded 2.4999.
        var formatted = new FormattedDecimalFactory(null).Create(2.4999m, 2, truncateTrailingZeroes: true);

        Assert.Equal("2.5", formatted.FormattedValue);
        Assert.Equal(2.4999m, formatted.Value);
    }

    [Fact]
    public void CreatePriceCarriesTheRoundingIntoTheMainText()
    {
        DecimalFormatterExtension.SetImplementation(new InvariantFormatter());

        // 1.099996 rounded at the fifth place is 1.10000. The carry reaches the main text
        // "1.1000", and the superscript text is "0".
        var formatted = (FenvaRex.Domain.Models.Interfaces.IPriceFormattedDecimal)new FormattedDecimalFactory(null).CreatePrice(1.099996m, 5, 4);

        Assert.Equal("1.1000", formatted.FormattedValue);
        Assert.Equal("0", formatted.FormattedSuperscriptValue);
    }
}
