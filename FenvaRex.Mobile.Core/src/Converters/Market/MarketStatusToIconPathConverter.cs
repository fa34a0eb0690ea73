/*
 * Converter from a MarketStatusSummary to a string, with no members of its own.
 */
using MvvmCross.Converters;

using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketStatusToIconPathConverter : MvxValueConverter<MarketStatusSummary, string>
    {
    }
}
