/*
 * Checks a transaction quantity in both directions. It must meet the market's minimum order
 * quantity and must not exceed the market's maximum for the transaction's direction. A missing
 * value fails with an empty message. Too small reports TooLow, and too large reports TooHigh.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
#nullable enable

namespace FenvaRex.Domain.Validators.Transaction
{
    /// <summary>
    /// Validator wrapper if we want to valildate quantity
    /// </summary>
    public class QuantityValidator<T> : AboveAndBelowValidatorBase<T, decimal?> where T : ITransactionProperties
    {
        /// <summary>
        /// Captured once at construction, so each validation reads Market and Direction from the
        /// same object as they stand at that time.
        /// </summary>
        private readonly ITransactionProperties _properties;

        public override string Name => "QuantityValidator";

        public QuantityValidator(ITransactionProperties transactionProperties, Func<string> tooLow, Func<string> tooHigh) : base(tooLow, tooHigh, null)
        {
            _properties = transactionProperties;
        }

        public override bool IsValid(ValidationContext<T> context, decimal? value)
        {
            if (!value.HasValue)
            {
                SetMessage(string.Empty, context);
                return false;
            }

            var quantity = value.Value;
            // The minimum is checked first, so a quantity failing both bounds reports TooLow.
            if (!_properties.Market.SatisfiesMinimumQuantityForOrder(quantity))
            {
                SetMessage(TooLow?.Invoke(), context);
                return false;
            }

            // The maximum depends on the current Direction, so the same quantity can pass for Buy
            // and fail for Sell.
            if (!_properties.Market.SatisfiesMaxQuantityForDirection(quantity, _properties.Direction))
            {
                SetMessage(TooHigh?.Invoke(), context);
                return false;
            }

            return true;
        }
    }
}
