/*
 * Holds the values for updating an existing stop or limit order in V2: the order id, market,
 * quantity, trigger price, applicability, optional expiry, transaction id and direction. All are
 * set once in the constructor and returned unchanged by the getters, with no checks between them.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    public class UpdateStopLimitOrderV2ActionParams : IUpdateStopLimitOrderV2ActionParams
    {
        private readonly long _orderId;
        private readonly decimal _triggerPrice;
        private readonly OrderApplicability _orderApplicability;
        /// <summary>
        /// Nullable, and nothing here ties it to the applicability, so an expiry can be present or
        /// absent for any OrderApplicability value.
        /// </summary>
        private readonly DateTime? _orderExpiryDateTimeUtc;
        private readonly Direction _directionId;
        private readonly IMarket _market;
        /// <summary>
        /// Non-nullable, unlike the quantity in the simulation parameters, so an update always
        /// carries a concrete quantity. That quantity may be zero, since nothing checks it.
        /// </summary>
        private readonly decimal _quantity;
        private readonly Guid _transactionId;

        /// <summary>
        /// The quantity is third, just before the trigger price, and the direction comes last.
        /// Quantity and trigger price are both decimals, so swapping them compiles and must be
        /// avoided.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateStopLimitOrderV2ActionParams(long orderId,
            IMarket market,
            decimal quantity,
            decimal triggerPrice,
            OrderApplicability orderApplicability,
            DateTime? orderExpiryDateTimeUtc,
            Guid transactionId,
            Direction directionId)
        {
            _orderId = orderId;
            _market = market;
            _quantity = quantity;
            _triggerPrice = triggerPrice;
            _orderApplicability = orderApplicability;
            _orderExpiryDateTimeUtc = orderExpiryDateTimeUtc;
            _transactionId = transactionId;
            _directionId = directionId;
        }

        public long OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderId;
        }

        public decimal TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _triggerPrice;
        }

        public OrderApplicability OrderApplicability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderApplicability;
        }

        public DateTime? OrderExpiryDateTimeUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderExpiryDateTimeUtc;
        }

        public Direction DirectionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _directionId;
        }

        public IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _market;
        }

        public decimal Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _quantity;
        }

        public Guid TransactionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _transactionId;
        }
    }
}
