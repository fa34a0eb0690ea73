/*
 * Converter from an int to a string, with no members of its own.
 */
using MvvmCross.Converters;
namespace FenvaRex.Mobile.Core.Converters.Market{
    public class MarketTagIdToImageConverter : MvxValueConverter<int, string>    {
    }
}
