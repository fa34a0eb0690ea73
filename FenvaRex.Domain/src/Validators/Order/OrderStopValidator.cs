/*
 * Checks an order's stop level against the order price, mirroring the limit rules. A sell stop
 * must be at least the order price plus the minimum distance. A buy stop must be at most the order
 * price minus it.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FluentValidation;

#nullable enable

namespace FenvaRex.Domain.Validators.Order
{
    public class OrderStopValidator<T> : OrderPropertyValidatorBase<T> where T : IStopLimitProperties
    {
        public override string Name => "OrderStopValidator";
        
        public OrderStopValidator(Func<IStopLimitProperties> stopLimitProperties, Func<string> tooLow, Func<string> tooHigh, Func<string> nonpositiveValue) 
            : base(stopLimitProperties, tooLow, tooHigh, nonpositiveValue)
        {
        }

        protected override bool ValidateForSellDirection(ValidationContext<T> context, decimal value, decimal minDistance)
        {
            // With OrderPrice 100 and minDistance 2, a sell stop of 101 fails with TooLow and 102
            // passes.
            if (value < StopLimitProperties.OrderPrice + minDistance)
            {
                SetMessage(TooLow?.Invoke(), context);
                return false;
            }
            return true;
        }

        protected override bool ValidateForBuyDirection(ValidationContext<T> context, decimal value, decimal minDistance)
        {
            // With OrderPrice 100 and minDistance 2, a buy stop of 99 fails with TooHigh and 98
            // passes.
            if (value > StopLimitProperties.OrderPrice - minDistance)
            {
                SetMessage(TooHigh?.Invoke(), context);
                return false;
            }
            return true;
        }
    }
}
