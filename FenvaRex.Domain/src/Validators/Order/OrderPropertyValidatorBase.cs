/*
 * Shared flow for order stop and limit validators. An empty value passes, and a value of zero or
 * less fails with the non-positive message. Otherwise the stop/limit properties are fetched
 * through the delegate, and a minimum distance is computed from the order price as non-guaranteed.
 * The check then goes to the sell or buy hook, which the subclass implements.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FenvaRex.Domain.Validators.Trade;
using FluentValidation;
using FluentValidation.Validators;
#nullable enable

namespace FenvaRex.Domain.Validators.Order
{
    public abstract class OrderPropertyValidatorBase<T> : AboveAndBelowValidatorBase<T, decimal?> where T : IStopLimitProperties
    {
        private readonly Func<IStopLimitProperties> _stopLimitPropertiesFunc;

        protected OrderPropertyValidatorBase(Func<IStopLimitProperties> stopLimitProperties, 
            Func<string> tooLow, 
            Func<string> tooHigh, 
            Func<string> nonpositiveValue) : base(tooLow, tooHigh, nonpositiveValue)
        {
            _stopLimitPropertiesFunc = stopLimitProperties;
        }

        /// <summary>
        /// This invokes the delegate on every access, so a subclass reads the current order price
        /// at the moment it checks.
        /// </summary>
        protected IStopLimitProperties StopLimitProperties => _stopLimitPropertiesFunc.Invoke();
        
        protected abstract bool ValidateForBuyDirection(ValidationContext<T> context, decimal value, decimal minDistance);
        protected abstract bool ValidateForSellDirection(ValidationContext<T> context, decimal value, decimal minDistance);

        public override bool IsValid(ValidationContext<T> context, decimal? value)
        {
            if (!value.HasValue)
            {
                // Stop and limit are optional, so a missing value is valid. The quantity
                // validators treat a missing value as a failure instead.
                return true;
            }

            var property = value.Value;
            if (property <= decimal.Zero)
            {
                SetMessage(NonpositiveValue?.Invoke(), context);
                return false;
            }

            var stopLimitProperties = _stopLimitPropertiesFunc.Invoke();
            // The minimum distance is based on the order price and always uses false for the
            // second argument. This requires OrderPrice to have a value.
            var minDistance = stopLimitProperties.Market.CalculateMinDistanceValue(stopLimitProperties.OrderPrice.Value, false);
            // Only Sell goes to the sell check, and every other direction uses the buy check.
            if (stopLimitProperties.Direction == Direction.Sell)
            {
                return ValidateForSellDirection(context, property, minDistance);
            }

            return ValidateForBuyDirection(context, property, minDistance);
        }
    }
}
