/*
 * Untyped MvvmCross converter that receives a localization provider through IInjector. Inject
 * stores the provider in a private field.
 */
using MvvmCross.Converters;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Common
{
    public class ValueToFormattedTextConverter : MvxValueConverter, IInjector<ILocalizationProvider>
    {
        private ILocalizationProvider _localizationProvider;

        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }
    }
}
