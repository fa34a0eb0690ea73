/*
 * Shared flow for trade stop and limit validators. It first reads the stop/limit properties
 * through the delegate, then passes the value if it is missing or validation is switched off.
 * Otherwise it rejects values of zero or less, and derives a level price and a minimum distance
 * from the market. Finally it routes to a sell or buy hook. Unlike the order base class, it hands
 * the level price to the hooks instead of letting them read the order price.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
#nullable enable

namespace FenvaRex.Domain.Validators.Trade
{
    public abstract class TradePropertyValidatorBase<T> : AboveAndBelowValidatorBase<T, decimal?> where T : IStopLimitProperties
    {
        private readonly Func<IStopLimitProperties> _stopLimitPropertiesFunc;

        public TradePropertyValidatorBase(Func<IStopLimitProperties> stopLimitPropertiesFunc,
            Func<string> tooLow,
            Func<string> tooHigh,
            Func<string> nonpositiveValue) : base(tooLow, tooHigh, nonpositiveValue)
        {
            _stopLimitPropertiesFunc = stopLimitPropertiesFunc;
        }

        public override bool IsValid(ValidationContext<T> context, decimal? value)
        {
            // The delegate runs before the null check because ShouldValidate is needed to decide
            // whether to skip.
            var stopLimitProperties = _stopLimitPropertiesFunc.Invoke();
            if (!value.HasValue || !stopLimitProperties.ShouldValidate)
            {
                return true;
            }

            var propertyValue = value.Value;
            if (propertyValue <= decimal.Zero)
            {
                SetMessage(NonpositiveValue?.Invoke(), context);
                return false;
            }
            // A guaranteed trade keeps its own direction here, and a non-guaranteed one uses the
            // opposite direction.
            var closeDirection = stopLimitProperties.Guaranteed ? stopLimitProperties.Direction : stopLimitProperties.Direction.ToOppositeDirection();
            // The level price is the market price for that direction, taking the knockout level
            // into account for knockout markets.
            var levelPrice = stopLimitProperties.Market.GetPriceForDirection(closeDirection, stopLimitProperties.KnockoutLevel, stopLimitProperties.Market.IsKnockout);
            // The guaranteed flag is passed on, so the minimum distance can differ between
            // guaranteed and ordinary trades.
            var minDistance = stopLimitProperties.Market.CalculateMinDistanceValue(levelPrice, stopLimitProperties.Guaranteed);
            // The hook is chosen by this mapped direction, which depends on the market and may
            // differ from the raw direction used for the price. Only Sell goes to the sell hook.
            var currentDirection = stopLimitProperties.Direction.ToTransactionOptionValidationDirection(stopLimitProperties.Market);
            if (currentDirection == Direction.Sell)
            {
                return ValidateForSellDirection(context, propertyValue, levelPrice, minDistance);
            }
            return ValidateForBuyDirection(context, propertyValue, levelPrice, minDistance);
        }
        
        protected abstract bool ValidateForSellDirection(ValidationContext<T> context, decimal value, decimal price, decimal minDistance);
        protected abstract bool ValidateForBuyDirection(ValidationContext<T> context, decimal value, decimal price, decimal minDistance);
    }
}
