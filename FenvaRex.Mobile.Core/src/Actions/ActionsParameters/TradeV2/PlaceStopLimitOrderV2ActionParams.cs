/*
 * Carries a stop or limit order's inputs, all fixed at construction except the optional summary;
 * the order type uses the endpoint enum through the alias.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using OrderV2Type = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    /// <summary>
    /// A stop or limit order to place: its market, side, size, trigger price and expiry.
    /// </summary>
    public class PlaceStopLimitOrderV2ActionParams : IPlaceStopLimitOrderV2ActionParams
    {
        /// <summary>
        /// Nothing is validated here, and unlike MarketTradeV2ActionParams the caller supplies the
        /// transaction id, so keeping it unique is up to the caller.
        /// </summary>
        public PlaceStopLimitOrderV2ActionParams(IMarket market, Direction direction, decimal quantity, OrderV2Type orderType, Guid transactionId,
            decimal triggerPrice, OrderApplicability orderApplicability, DateTime? orderExpiryDateTimeUtc)
        {
            Market = market;
            Direction = direction;
            Quantity = quantity;
            OrderType = orderType;
            TransactionId = transactionId;
            TriggerPrice = triggerPrice;
            OrderApplicability = orderApplicability;
            // Stored as passed, with null allowed; its DateTime Kind is neither checked nor
            // converted to UTC.
            OrderExpiryDateTimeUtc = orderExpiryDateTimeUtc;
        }

        public IMarket Market { get; }

        public Direction Direction { get; }

        public decimal Quantity { get; }

        /// <summary>
        /// Init-only, so it stays null unless set in an object initializer.
        /// </summary>
        public FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces.IOrderSummaryV2PO OrderSummaryPO { get; init; }

        public OrderV2Type OrderType { get; }

        public Guid TransactionId { get; }

        public decimal TriggerPrice { get; }

        public OrderApplicability OrderApplicability { get; }

        public DateTime? OrderExpiryDateTimeUtc { get; }
    }
}
