/*
 * Validates an order's entry price. A missing price fails with an empty message, and zero fails
 * with the zero-value message. If the market has no current price, any non-zero price passes.
 * Otherwise the market decides whether the price is acceptable for the order's direction.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
#nullable enable

namespace FenvaRex.Domain.Validators.Order
{
    public class OrderPriceValidator<T> : PropertyValidatorBase<T, decimal?> where T : IOrderProperties
    {
        private readonly IOrderProperties _orderProperties;
        private readonly Func<string> _wrongValue;
        private readonly Func<string> _zeroValue;

        public override string Name => "OrderPriceValidator";
		
        /// <summary>
        /// The order properties are captured once, so Direction and Market are read from that same
        /// object each time validation runs.
        /// </summary>
        public OrderPriceValidator(IOrderProperties orderProperties, Func<string> wrongValue, Func<string> zeroValue)
        {
            _orderProperties = orderProperties;
            _wrongValue = wrongValue;
            _zeroValue = zeroValue;
        }

        public override bool IsValid(ValidationContext<T> context, decimal? value)
        {
            if (!value.HasValue)
            {
                SetMessage(string.Empty, context);
                return false;
            }

            var orderPrice = value.Value;
            if (orderPrice == decimal.Zero)
            {
                SetMessage(_zeroValue?.Invoke(), context);
                return false;
            }

            // The order properties must also implement ITransactionProperties, or this cast
            // throws. Without a market price, no direction check is possible, so the value is
            // accepted.
            if (!((ITransactionProperties)_orderProperties).Market.HasPrice)
            {
                return true;
            }
            
            // The market judges the price against the direction, and a rejected price reports the
            // wrong-value message.
            if (!((ITransactionProperties)_orderProperties).Market.SatisfiesOrderPriceForDirection(orderPrice, _orderProperties.Direction))
            {
                SetMessage(_wrongValue?.Invoke(), context);
                return false;
            }
            return true;
        }
    }
}
