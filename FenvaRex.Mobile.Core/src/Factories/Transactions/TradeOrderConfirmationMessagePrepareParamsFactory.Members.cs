/*
 * Gathers a confirmation message's display values from the action parameters into one params
 * object. Every number is formatted through the formatted decimal factory with the market's
 * decimals, and absent stop, limit, trailing or knockout values are left null.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    /// <summary>
    /// The confirmation message's values from the request and its stop loss and take profit options:
    /// a trade request is a trade (at the market's last price), any other an order (at its trigger price); prices at the market's price decimals.
    /// </summary>
    public partial class TradeOrderConfirmationMessagePrepareParamsFactory
    {
        public ITradeOrderConfirmationMessagePrepareParams Create(IShowTradeOrderConfirmationMessageActionParams parameter)
        {
            var request = parameter.TransactionRequest;
            var market = request.Market;
            var stopLoss = parameter.StopLossOption;
            // Given a stop loss, exactly one of StopLossValue and TrailingDistance is set: a
            // trailing stop shows its distance, any other stop shows its price. With no stop loss,
            // both are null.
            var isTrailing = stopLoss?.StopLossType == StopLossType.Trailing;
            // Type and price test the request separately: the type checks ITradeRequest, the price
            // checks IOrderRequest. The knockout level is filled only on knockout markets, from
            // the stop loss option if there is one, and FX is recognised only by the exact
            // underlying type name "FX".
            return new TradeOrderConfirmationMessagePrepareParams
            {
                TransactionGeneralType = request is ITradeRequest ? TransactionGeneralType.Trade : TransactionGeneralType.Order,
                Price = _formattedDecimalFactory.Create(request is IOrderRequest order ? order.TriggerPrice : market.LastPrice, market.TickDecimalPlaces()),
                Direction = request.Direction,
                Quantity = _formattedDecimalFactory.Create(request.Quantity, market.QuantityDecimalPlaces, true),
                MarketName = new FormattedText(market.Name, LabelStyle.Default),
                StopLossValue = stopLoss == null || isTrailing ? null : _formattedDecimalFactory.Create(stopLoss.PriceValue, market.TickDecimalPlaces()),
                TakeProfitValue = parameter.TakeProfitOption == null ? null
                    : _formattedDecimalFactory.Create(parameter.TakeProfitOption.PriceValue, market.TickDecimalPlaces()),
                TrailingDistance = isTrailing ? _formattedDecimalFactory.Create(stopLoss.PointsForTrailingValue, market.TickDecimalPlaces()) : null,
                SelectedKnockoutLevel = market.IsKnockout ? _formattedDecimalFactory.Create(stopLoss?.KnockoutLevel, market.KnockoutLevelDecimalPlaces) : null,
                IsFxMarket = market.MarketUnderlyingTypeName == "FX",
                IsKnockout = market.IsKnockout
            };
        }
    }
}
