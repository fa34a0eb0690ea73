/*
 * Turns a placed order's parameters into the confirmation screen's parameters. It picks the price
 * to show, maps the order type to a transaction type and formats quantity and price through the
 * shared formatted-decimal factory. The submit callback is passed along unchanged. A second method
 * builds the request-for-quote confirmation, which carries no price.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class TradeOrderConfirmationV2ParamsFactory
    {
        /// <summary>
        /// The order's size as entered; its price is a stop or limit order's trigger, or the market's price for its side, in the
        /// account currency's precision.
        /// </summary>
        public ITradeOrderV2ConfirmationViewModelParams Create(IPlaceOrderV2ActionParamsBase parameter, Func<Task<IPlaceOrderV2Response>> onSubmitAction)
        {
            // Stop-limit parameters show their trigger price; any other order shows the side's
            // market price. For example, a sell with prices 101.5 sell and 101.7 buy shows 101.5.
            // With no market price the result is null.
            var price = parameter is IPlaceStopLimitOrderV2ActionParams stopLimit
                ? stopLimit.TriggerPrice
                : parameter.Direction == Direction.Sell ? parameter.Market.MarketPrice?.SellPrice : parameter.Market.MarketPrice?.BuyPrice;
            // Only Limit and Stop keep their own kind; every other order type is confirmed as a
            // market transaction.
            var transactionType = parameter.OrderType switch
            {
                OrderV2Type.Limit => TransactionTypeV2.Limit,
                OrderV2Type.Stop => TransactionTypeV2.Stop,
                _ => TransactionTypeV2.Market
            };

            // Quantity and price are formatted differently: the price uses the account currency's
            // decimal places.
            return new TradeOrderV2ConfirmationViewModelParams(parameter.Market, parameter.Direction, _formattedDecimalFactory.Create(parameter.Quantity, null, true),
                transactionType, parameter.OrderSummaryPO, _formattedDecimalFactory.Create(price, _accountCurrencyDecimalPlaces), onSubmitAction);
        }

        /// <summary>
        /// The quantity is formatted as in Create, but no price is picked or passed.
        /// </summary>
        public IRfqOrderV2ConfirmationViewModelParams CreateRfq(IMarket market, Direction direction, decimal quantity, TransactionTypeV2 transactionType,
            ICashEquityOrderSummaryV2PO orderSummaryPO) =>
            new RfqOrderV2ConfirmationViewModelParams(market, direction, _formattedDecimalFactory.Create(quantity, null, true), transactionType, orderSummaryPO);
    }
}
