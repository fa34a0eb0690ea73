/*
 * Binding converter from a bool to a string that keeps, in a read-only field, the localization
 * provider passed to its constructor.
 */
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
    public class MarketToPipPointValueLabelConverter
        : MvxValueConverter<bool, string>
    {
        private readonly ILocalizationProvider _localizationProvider;

        public MarketToPipPointValueLabelConverter(ILocalizationProvider localizationProvider)
        {
            _localizationProvider = localizationProvider;
        }
    }
}
