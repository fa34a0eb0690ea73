/*
 * Maps a MarketStatusSummary to informational text. The localization provider arrives through
 * IInjector and is stored in a private field.
 */
using MvvmCross.Converters;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketStatusSummaryToInfoTextConverter : MvxValueConverter<MarketStatusSummary, string>, IInjector<ILocalizationProvider>
    {
        private ILocalizationProvider _localizationProvider;

        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }
    }
}
