/*
 * Checks an open trade's stop level against the level price supplied by the base class. A
 * sell-side stop must be at least that price plus the minimum distance. A buy-side stop must be at
 * most that price minus it. The stop-loss delegate is accepted by the base because Func is
 * covariant and T must satisfy both interfaces.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FluentValidation;

#nullable enable

namespace FenvaRex.Domain.Validators.Trade
{
    public class TradeStopValidator<T> : TradePropertyValidatorBase<T> where T : IStopLossProperties
    {
        public override string Name => "TradeStopValidator";

        public TradeStopValidator(Func<IStopLossProperties> stopLimitPropertiesFunc,
            Func<string> tooLow,
            Func<string> tooHigh,
            Func<string> nonpositiveValue) : base(stopLimitPropertiesFunc, tooLow, tooHigh, nonpositiveValue)
        {
        }

        protected override bool ValidateForSellDirection(ValidationContext<T> context, decimal value, decimal price, decimal minDistance)
        {
            // With a level price of 50 and minDistance 1, a sell-side stop of 50.5 fails with
            // TooLow and 51 passes.
            if (value < price + minDistance)
            {
                SetMessage(TooLow?.Invoke(), context);
                return false;
            }
            return true;
        }

        protected override bool ValidateForBuyDirection(ValidationContext<T> context, decimal value, decimal price, decimal minDistance)
        {
            // With a level price of 50 and minDistance 1, a buy-side stop of 49.5 fails with
            // TooHigh and 49 passes.
            if (value > price - minDistance)
            {
                SetMessage(TooHigh?.Invoke(), context);
                return false;
            }
            return true;
        }
    }
}
