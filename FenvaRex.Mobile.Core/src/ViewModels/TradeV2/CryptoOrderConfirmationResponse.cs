/*
 * Pairs an order-placement response with the market and trading account code it belongs to, so
 * that one object can serve as a crypto order confirmation. Every order detail, such as status,
 * reject reason, quantity and execution result, is read from the wrapped response on each access
 * rather than copied when the object is built.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using System;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    public class CryptoOrderConfirmationResponse : ICryptoOrderConfirmationResponse, IPlaceOrderV2Response, IMarketHolder
    {
        /// <summary>
        /// Every order property below is forwarded through this reference, so a null value here
        /// only fails when one of those properties is read.
        /// </summary>
        private readonly IPlaceOrderV2Response _placeOrderResponse;
        private readonly IMarket _market;
        private readonly string _currentTradingAccountCode;

        public CryptoOrderConfirmationResponse(
            IMarket market,
            IPlaceOrderV2Response placeOrderResponse,
            string currentTradingAccountCode,
            Money fees)
        {
            _market = market;
            _placeOrderResponse = placeOrderResponse;
            _currentTradingAccountCode = currentTradingAccountCode;
        }

        public IMarket Market => _market;

        public string CurrentTradingAccountCode => _currentTradingAccountCode;

        /// <summary>
        /// This returns the wrapped response's own PlaceOrderResponse, not the wrapped object
        /// itself.
        /// </summary>
        public IPlaceOrderResponse PlaceOrderResponse => _placeOrderResponse.PlaceOrderResponse;

        public OrderStatus? OrderStatus => _placeOrderResponse.OrderStatus;

        public string OrderRejectReason => _placeOrderResponse.OrderRejectReason;

        public long OrderId => _placeOrderResponse.OrderId;

        public DateTime LastChangedDateTimeUtc => _placeOrderResponse.LastChangedDateTimeUtc;

        public Direction Direction => _placeOrderResponse.Direction;

        public decimal OriginalQuantity => _placeOrderResponse.OriginalQuantity;

        public decimal TriggerPrice => _placeOrderResponse.TriggerPrice;

        public OrderV2ExecutionResult ExecutionResult => _placeOrderResponse.ExecutionResult;
    }
}
