/*
 * Runs three value converters directly through MvvmCross's converter interface: price to
 * superscript-split text, profit-and-loss sign to state, and alert expiry to visibility. The price
 * test first installs a static invariant-culture formatter.
 */
using System.Globalization;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Alerts;
using FenvaRex.Mobile.Core.Converters.Transaction;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Models.FormattedText;
using MvvmCross.Converters;
using SOLRIRO.Shared.Abstractions.Factories;

namespace FenvaRex.Tests.MobileCore;

public class ConvertersTests
{
    /// <summary>
    /// Ignores precision and prefixes the currency symbol, formatting with the invariant culture so
    /// the decimal separator is a dot. The other members throw if called.
    /// </summary>
    private class InvariantFormatter : IDecimalFormatterService
    {
        public string FromDecimalToString(decimal? dec, int? precision = null, string currencySymbol = "") =>
            currencySymbol + dec?.ToString(CultureInfo.InvariantCulture);
        public string FromDecimalToPercentsString(decimal? dec) => throw new NotSupportedException();
        public string FromDecimalToPercentsStringWithoutDecimalPlaces(decimal? dec) => throw new NotSupportedException();
        public string FromDecimalToStringWithLimitPrecision(decimal? dec, int limitPrecision) => throw new NotSupportedException();
    }

    private static object Convert(IMvxValueConverter converter, object value) =>
        converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

    [Fact]
    public void PriceIsShownWithTheMarketsFractionalPipAsSuperscript()
    {
        DecimalFormatterExtension.SetImplementation(new InvariantFormatter());
        // A five-decimal market whose fifth decimal is the fractional pip.
        var price = new FormattedDecimalFactory(null).CreatePrice(1.234567m, 5, 4);

        // 1.234567 rounded to five places is 1.23457. The first four decimals give 1.2345 and the
        // fifth, 7, is the superscript, so rounding rather than truncation is what yields 7.
        var text = (FormattedText)Convert(new PriceFormattedDecimalToFormattedTextConverter(), price);

        Assert.Equal(new[] { "1.2345", "7" }, text.StyledTexts.Select(s => s.Content));
    }

    [Fact]
    public void ProfitAndLossSignGivesItsState()
    {
        var converter = new DecimalToProfitAndLossStateConverter();

        // The converter returns the state as a boxed int, since a boxed enum would not equal the
        // int expected here.
        Assert.Equal((int)ProfitAndLossState.Loss, Convert(converter, -0.01m));
        Assert.Equal((int)ProfitAndLossState.Neutral, Convert(converter, 0m));
        Assert.Equal((int)ProfitAndLossState.Profit, Convert(converter, 12.5m));
    }

    [Fact]
    public void AlertExpiryDateIsVisibleOnlyForAGoodTillDateAlert()
    {
        var visible = new AlertExpiryToVisibleConverter();

        Assert.Equal(true, Convert(visible, AlertExpiry.GTD));
        Assert.Equal(false, Convert(visible, AlertExpiry.GTC));
    }
}
