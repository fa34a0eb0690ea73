/*
 * Binding converter from a bool to a placeholder string. The localization provider is set through
 * Inject rather than a constructor, and the field is null before that call.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    public class AdvancedTicketToAmountTradePlaceholderConverter
        : MvxValueConverter<bool, string>, IInjector<ILocalizationProvider>
    {
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        private ILocalizationProvider _localizationProvider;
    }
}
