/*
 * Converter from a MarketStatusSummary to a bool, with no members of its own.
 */
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketStatusSummaryToUnableToTradeButtonEnabledConverter : MvxValueConverter<MarketStatusSummary, bool>
    {
    }
}
