/*
 * Binding converter from a bool to a placeholder string. Its localization provider arrives through
 * Inject after construction, so the field stays null until Inject has been called.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    public class AdvancedTicketToAmountOrderPlaceholderConverter
        : MvxValueConverter<bool, string>, IInjector<ILocalizationProvider>
    {
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        private ILocalizationProvider _localizationProvider;
    }
}
