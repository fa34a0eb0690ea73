using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public partial class TradeTicketCryptoMarketOrderPOFactory
    {
        /// <summary>
        /// The user's account places the order; what it trades is the user's current trading account when the order is placed.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// A crypto market order for the market the selection shows, with its own summary; a market that trades fractions of a
        /// unit can also be traded by value.
        /// </summary>
        public ITradeTicketCryptoMarketOrderPO Create(IMarketDirectionSelectionPO marketDirectionSelectionPO, bool isSelected)
        {
            var accountCurrency = _currencyRepository.FindAccountCurrency();
            var services = new TradeTicketCryptoMarketOrderPO.CryptoOrderServices(_placeTradeV2Action, _calculateCryptoOrderSummaryAction, _openPositionsPool,
                _cryptoValidatorFactory, _analyticsService, _userRepository, accountCurrency?.ISO, accountCurrency?.DecimalDigits ?? 2);
            var quantityTypes = new Dictionary<Enum, string>
            {
                [MarketOrderQuantityType.NumberOfShares] = _localizationProvider["Quantity"],
                [MarketOrderQuantityType.NotionalValue] = _localizationProvider["Value"]
            };
            return new TradeTicketCryptoMarketOrderPO(_localizationProvider["Market"], isSelected, marketDirectionSelectionPO, _orderSummaryPOFactory.Create(),
                services, marketDirectionSelectionPO.Market.QuantityDecimalPlaces > 0, quantityTypes);
        }
    }
}
