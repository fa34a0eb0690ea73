/*
 * Checks an open trade's limit level against the level price supplied by the base class. A
 * sell-side limit must be at most that price minus the minimum distance. A buy-side limit must be
 * at least that price plus it.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
#nullable enable

namespace FenvaRex.Domain.Validators.Trade
{
    public class TradeLimitValidator<T> : TradePropertyValidatorBase<T> where T : IStopLimitProperties
    {
        public override string Name => "TradeLimitValidator";
        
        public TradeLimitValidator(Func<IStopLimitProperties> stopLimitPropertiesFunc, Func<string> tooLow, Func<string> tooHigh, Func<string> nonpositiveValue) 
            : base(stopLimitPropertiesFunc, tooLow, tooHigh, nonpositiveValue)
        {
        }

        protected override bool ValidateForSellDirection(ValidationContext<T> context, decimal value, decimal price, decimal minDistance)
        {
            // With a level price of 50 and minDistance 1, a sell-side limit of 49.5 fails with
            // TooHigh and 49 passes.
            if (value > price - minDistance)
            {
                SetMessage(TooHigh?.Invoke(), context);
                return false;
            }
            return true;
        }

        protected override bool ValidateForBuyDirection(ValidationContext<T> context, decimal value, decimal price, decimal minDistance)
        {
            // With a level price of 50 and minDistance 1, a buy-side limit of 50.5 fails with
            // TooLow and 51 passes.
            if (value < price + minDistance)
            {
                SetMessage(TooLow?.Invoke(), context);
                return false;
            }
            return true;
        }
    }    
}
