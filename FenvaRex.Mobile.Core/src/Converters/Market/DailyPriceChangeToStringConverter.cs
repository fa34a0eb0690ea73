/*
 * Converter from decimal to string, with no members of its own.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class DailyPriceChangeToStringConverter : MvxValueConverter<decimal, string>
    {
    }
}
