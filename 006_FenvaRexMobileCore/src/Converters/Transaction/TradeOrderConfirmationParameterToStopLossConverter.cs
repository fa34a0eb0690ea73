using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants.Resources;
using FenvaRex.Mobile.Core.Localization.Entities.Common;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Localization.Resources;
using FenvaRex.Mobile.Core.Localization.Str;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    /// <summary>
    /// The provider is injected after construction, so it is null until Inject runs; conversion
    /// needs it set before it can build localized stop loss text.
    /// </summary>
    public class TradeOrderConfirmationParameterToStopLossConverter
        : MvxValueConverter<ITradeOrderConfirmationMessageViewModel, FormattedText>, IInjector<ILocalizationProvider>
    {
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        private ILocalizationProvider _localizationProvider;
    }
}
