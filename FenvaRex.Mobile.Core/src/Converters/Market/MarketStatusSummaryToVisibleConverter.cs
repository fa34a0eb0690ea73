/*
 * Converter from a MarketStatusSummary to a bool, with no members of its own.
 */
using MvvmCross.Converters;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketStatusSummaryToVisibleConverter : MvxValueConverter<MarketStatusSummary, bool>
    {
    }
}
