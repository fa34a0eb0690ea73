/*
 * Fills the V2 confirmation's placeholders, all in the default style: side, quantity and market
 * come from the parameters, the price from the Price property and the currency symbol from the
 * currency repository.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText
{
    /// <summary>
    /// The V2 confirmation's parts: the side, the quantity, the market's name, the price set on the service and the
    /// symbol of the order's notional currency (else the account's).
    /// </summary>
    public partial class TradeConfirmationV2LocalizedService
    {
        public TradeConfirmationV2LocalizedService(ILocalizationProvider localizationProvider, ICurrencyRepository currencyRepository)
            : base(localizationProvider)
        {
            _currencyRepository = currencyRepository;
        }

        /// <summary>
        /// The parameters carry no price, so Price must be set before the text is built; this class
        /// never clears it, so an earlier value stays until replaced.
        /// </summary>
        public IFormattedDecimal Price
        {
            get => _price;
            set => _price = value;
        }

        protected override bool TryGetStyledTextFromTextPartKey(List<IStyledTextBase> styledTexts, string textPartKey,
            ITradeOrderV2ConfirmationViewModelParamsBase param)
        {
            var text = textPartKey switch
            {
                DirectionKey => LocalizationProvider[param.Direction.ToString()],
                QuantityKey => param.Quantity?.FormattedValue,
                MarketKey => param.Market?.Name,
                PriceKey => _price?.FormattedValue,
                CurrencySymbolKey => (param.NotionalValueCurrencyId is int currencyId
                    ? _currencyRepository.Find(currencyId)
                    : _currencyRepository.FindAccountCurrency())?.Symbol,
                _ => null
            };
            if (string.IsNullOrEmpty(text))
                return false;

            styledTexts.Add(StyledTextFactory.Create(text, DefaultLabelStyle));
            return true;
        }
    }
}
