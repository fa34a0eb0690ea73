/*
 * Immutable response describing a stop or limit order. It holds the order id, the numeric status
 * and reason with their translated texts, the order type, price, quantity, trigger price,
 * commission and guaranteed premium. One internal class implements IStopResponse,
 * IStopLimitResponseBase and ILimitResponse, and every value is fixed by the constructor and
 * returned unchanged. Unlike StopLimitRequest, every numeric member is non-nullable, so a missing
 * amount can only show up as zero.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Domain.Models
{
    internal class StopLimitResponse : IStopResponse, IStopLimitResponseBase, ILimitResponse
    {
        /// <summary>
        /// Status and reason each appear twice, as integer ids and as translated strings. The class
        /// never derives one from the other, so the two stay consistent only if the caller passes
        /// matching pairs.
        /// </summary>
        private readonly int _orderId;
        private readonly int _statusId;
        private readonly int _statusReasonId;
        private readonly string _statusTranslated;
        private readonly string _statusReasonTranslated;
        private readonly OrderType _orderType;
        /// <summary>
        /// Price and TriggerPrice are independent values; nothing here relates them or checks which
        /// is larger.
        /// </summary>
        private readonly decimal _price;
        private readonly decimal _quantity;
        private readonly decimal _triggerPrice;
        /// <summary>
        /// Charges are stored as passed. Because the fields are not nullable, a zero looks the same
        /// as a charge that was never applied.
        /// </summary>
        private readonly decimal _commissionCharge;
        private readonly decimal _guaranteedPremium;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitResponse(int orderId, int statusReasonId, int statusId, OrderType orderType,
            decimal price, decimal quantity, decimal triggerPrice, decimal commissionCharge,
            decimal guaranteedPremium, string statusTranslated, string statusReasonTranslated)
        {
            this._orderId = orderId;
            this._statusReasonId = statusReasonId;
            this._statusId = statusId;
            this._orderType = orderType;
            this._price = price;
            this._quantity = quantity;
            this._triggerPrice = triggerPrice;
            this._commissionCharge = commissionCharge;
            this._guaranteedPremium = guaranteedPremium;
            this._statusTranslated = statusTranslated;
            this._statusReasonTranslated = statusReasonTranslated;
        }

        #region Properties

        public int OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderId;
            }
        }

        public int StatusId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._statusId;
            }
        }

        public int StatusReasonId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._statusReasonId;
            }
        }

        public string StatusTranslated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._statusTranslated;
            }
        }

        public string StatusReasonTranslated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._statusReasonTranslated;
            }
        }

        public OrderType OrderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderType;
            }
        }

        public decimal Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._price;
            }
        }

        public decimal Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._quantity;
            }
        }

        public decimal TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._triggerPrice;
            }
        }

        public decimal CommissionCharge
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._commissionCharge;
            }
        }

        public decimal GuaranteedPremium
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._guaranteedPremium;
            }
        }

        #endregion
    }
}
