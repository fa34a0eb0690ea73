/*
 * Holds a localization provider that is set only through Inject.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
    /// <summary>
    /// Localization provider arrives through Inject; it is null before that.
    /// </summary>
    public class MarketToPipPointFloatingLabelConverter
        : MvxValueConverter<IMarket, string>, IInjector<ILocalizationProvider>
    {
        /// <summary>
        /// Runs after construction. A second call replaces the provider.
        /// </summary>
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        /// <summary>
        /// Stays null until Inject runs, and is not readonly because it is assigned after
        /// construction.
        /// </summary>
        private ILocalizationProvider _localizationProvider;
    }
}
