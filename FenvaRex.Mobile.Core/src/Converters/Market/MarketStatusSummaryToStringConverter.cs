/*
 * Maps a MarketStatusSummary to a string, using a localization provider that arrives through
 * IInjector.
 */
using MvvmCross.Converters;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketStatusSummaryToStringConverter : MvxValueConverter<MarketStatusSummary, string>, IInjector<ILocalizationProvider>
    {
        private ILocalizationProvider _localizationProvider;

        /// <summary>
        /// Inject is implemented explicitly, so it can only be called through an
        /// IInjector&lt;ILocalizationProvider&gt; reference, not on the class itself.
        /// </summary>
        void IInjector<ILocalizationProvider>.Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }
    }
}
