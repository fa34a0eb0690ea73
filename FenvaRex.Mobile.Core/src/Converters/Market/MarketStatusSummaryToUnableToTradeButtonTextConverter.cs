/*
 * Maps a MarketStatusSummary to button text. It implements IInjector twice, once for the
 * localization provider and once for the plugin interface.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class MarketStatusSummaryToUnableToTradeButtonTextConverter : MvxValueConverter<MarketStatusSummary, string>, IInjector<ILocalizationProvider>, IInjector<Domain.Interfaces.Plugins.IInterestingItemsPlugin>
    {
        private ILocalizationProvider _localizationProvider;
        private Domain.Interfaces.Plugins.IInterestingItemsPlugin _interestingItemsPlugin;

        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        /// <summary>
        /// The overload is chosen by argument type, and each Inject writes only its own field, so
        /// the two services can be injected in either order.
        /// </summary>
        public void Inject(Domain.Interfaces.Plugins.IInterestingItemsPlugin service)
        {
            _interestingItemsPlugin = service;
        }
    }
}
