/*
 * Converter from a string to an int that holds a single-space constant.
 */
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketTagTextToMaxLinesConverter : MvxValueConverter<string, int>
    {
        private const string Space = " ";
    }
}
