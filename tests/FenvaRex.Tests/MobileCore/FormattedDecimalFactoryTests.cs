using System.Globalization;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Factories;

namespace FenvaRex.Tests.MobileCore;

public class FormattedDecimalFactoryTests
{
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

        var formatted = new FormattedDecimalFactory(null).Create(2.4999m, 2, truncateTrailingZeroes: true);

        Assert.Equal("2.5", formatted.FormattedValue);
        Assert.Equal(2.4999m, formatted.Value);
    }
}
