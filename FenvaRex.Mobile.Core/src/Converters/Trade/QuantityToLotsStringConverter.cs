/*
 * Implements the quantity-to-lots string converter interface and keeps, in a read-only field, the
 * localization provider handed to its constructor.
 */
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
    public class QuantityToLotsStringConverter : IQuantityToLotsStringConverter
    {
        private readonly ILocalizationProvider _localizationProvider;

        public QuantityToLotsStringConverter(ILocalizationProvider localizationProvider)
        {
            _localizationProvider = localizationProvider;
        }
    }
}
