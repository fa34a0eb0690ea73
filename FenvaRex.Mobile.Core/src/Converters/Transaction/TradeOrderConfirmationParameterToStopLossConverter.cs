/*
 * Supplies the stop loss row of a trade order confirmation message. Convert reads the already
 * formatted stop loss straight from the message view model, so a null view model gives null and no
 * formatting happens here. The localization provider is set by Inject after construction rather
 * than through a constructor.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    public class TradeOrderConfirmationParameterToStopLossConverter
        : MvxValueConverter<ITradeOrderConfirmationMessageViewModel, FormattedText>, IInjector<ILocalizationProvider>
    {
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        private ILocalizationProvider _localizationProvider;

        /// <summary>
        /// The stop loss row's value: the message's stop loss, as its view model holds it.
        /// </summary>
        protected override FormattedText Convert(ITradeOrderConfirmationMessageViewModel value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture) => value?.StopLossFormattedValue;
    }
}
