/*
 * Converter from a MarketDirectionPriceLabelState to a PriceLabelState, with no members beyond the
 * MvvmCross base.
 */
using MvvmCross.Converters;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.PriceLabel;
using FenvaRex.Mobile.Core.Models.Markets;
namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketDirectionToPriceLabelStateConverter : MvxValueConverter<MarketDirectionPriceLabelState, PriceLabelState>
    {
    }
}
