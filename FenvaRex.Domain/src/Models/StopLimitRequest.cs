/*
 * Immutable request for a stop or limit order, with one class serving the IStopRequest,
 * IStopLimitRequestBase and ILimitRequest views. The constructor requires direction,
 * applicability, expiry, the guaranteed flag, quantity, trigger price and trailing distance.
 * Trigger-level calculation, order id and knock-out level are optional. Every value is stored once
 * and returned unchanged by the getters; a null stays null, and nothing here fills in defaults or
 * validates combinations.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Domain.Models
{
    internal class StopLimitRequest : IStopRequest, IStopLimitRequestBase, ILimitRequest
    {
        /// <summary>
        /// This field is nullable, like the trigger group below it. A null is handed out as null by
        /// the getter, so readers must check HasValue before using the value.
        /// </summary>
        private readonly int? _orderId;
        private readonly Direction _direction;
        private readonly OrderApplicability _applicability;
        /// <summary>
        /// No conversion to UTC happens here; the value keeps whatever DateTimeKind the caller gave
        /// it.
        /// </summary>
        private readonly DateTime? _expiryDateTimeUtc;
        private readonly bool _guaranteed;
        private readonly decimal _quantity;
        private readonly decimal? _triggerPrice;
        /// <summary>
        /// The calculation type and value belong together, but the constructor accepts either one
        /// without the other and stores both as given.
        /// </summary>
        private readonly TriggerLevelCalculationType? _triggerLevelCalculationType;
        private readonly decimal? _triggerLevelCalculationValue;
        private readonly decimal? _trailingDistance;
        private readonly decimal? _knockoutLevel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitRequest(Direction direction, OrderApplicability applicability, DateTime? expiryDateTimeUtc,
            bool guaranteed, decimal quantity, decimal? triggerPrice, decimal? trailingDistance, 
            TriggerLevelCalculationType? triggerLevelCalculationType = null, decimal? triggerLevelCalculationValue = null, 
            int? orderId = null, decimal? knockOutLevel = null)
        {
            this._orderId = orderId;
            this._direction = direction;
            this._applicability = applicability;
            this._expiryDateTimeUtc = expiryDateTimeUtc;
            this._guaranteed = guaranteed;
            this._quantity = quantity;
            this._triggerPrice = triggerPrice;
            this._triggerLevelCalculationType = triggerLevelCalculationType;
            this._triggerLevelCalculationValue = triggerLevelCalculationValue;
            this._trailingDistance = trailingDistance;
            this._knockoutLevel = knockOutLevel;
        }

        #region Properties

        public int? OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderId;
            }
        }

        public Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._direction;
            }
        }

        public OrderApplicability Applicability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._applicability;
            }
        }

        public DateTime? ExpiryDateTimeUtc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._expiryDateTimeUtc;
            }
        }

        public bool Guaranteed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._guaranteed;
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

        public decimal? TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._triggerPrice;
            }
        }

        public TriggerLevelCalculationType? TriggerLevelCalculationType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._triggerLevelCalculationType;
            }
        }

        public decimal? TriggerLevelCalculationValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._triggerLevelCalculationValue;
            }
        }

        public decimal? TrailingDistance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._trailingDistance;
            }
        }

        public decimal? KnockOutLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._knockoutLevel;
            }
        }

        #endregion
    }
}
