/*
 * Converter from a formatted order id string to a label string. The localization provider is set
 * through Inject, and the field is null until then.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    public class OrderIdFormattedToOrderIdLabelConverter
        : MvxValueConverter<string, string>, IInjector<ILocalizationProvider>
    {
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        private ILocalizationProvider _localizationProvider;
    }
}
