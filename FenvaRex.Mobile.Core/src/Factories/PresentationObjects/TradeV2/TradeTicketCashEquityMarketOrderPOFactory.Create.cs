using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public partial class TradeTicketCashEquityMarketOrderPOFactory
    {
        /// <summary>
        /// The user's account places the order; what it trades is the user's current trading account when the order is placed.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// A market order for the market, sized in shares at its size precision; a market that trades fractions of a share can also be traded by value.
        /// </summary>
        public ITradeTicketCashEquityMarketOrderPO Create(IMarket market, bool isSelected)
        {
            var accountCurrency = _currencyRepository.FindAccountCurrency();
            var services = new TradeTicketCashEquityMarketOrderPO.MarketOrderServices(_placeTradeV2Action, _requestV2SimulationOnMarketOrderAction,
                _getEstimatedQuantityAction, _orderSummaryFactory, _marketWorkingHoursPOFactory, _userRepository, accountCurrency?.ISO, accountCurrency?.DecimalDigits ?? 2);
            var quantityTypes = new Dictionary<Enum, string>
            {
                [MarketOrderQuantityType.NumberOfShares] = _localizationProvider["NumberOfShares"],
                [MarketOrderQuantityType.NotionalValue] = _localizationProvider["NotionalValue"]
            };
            return new TradeTicketCashEquityMarketOrderPO(_localizationProvider["Market"], isSelected, new CashEquityOrderSummaryV2PO(_orderSummaryFactory.Create(), false), services, market.QuantityDecimalPlaces,
                market.QuantityDecimalPlaces > 0, _localizationProvider["NumberOfShares"], quantityTypes);
        }
    }
}
