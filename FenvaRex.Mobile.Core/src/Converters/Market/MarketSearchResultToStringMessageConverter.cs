/*
 * Maps a MarketSearchResult to a message string. Its localization provider comes in through
 * IInjector, and Inject keeps it in a private field.
 */
using FenvaRex.Mobile.Core.Enums.Markets;
using FenvaRex.Mobile.Core.Enums;
using MvvmCross.Converters;

using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketSearchResultToStringMessageConverter : MvxValueConverter<MarketSearchResult, string>, IInjector<ILocalizationProvider>
    {
        private ILocalizationProvider _localizationProvider;

        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }
    }
}
