/*
 * Checks a crypto trade quantity against the market's minimum order quantity only. No upper bound
 * is checked, so the too-high and non-positive factories are passed as null.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
#nullable enable

namespace FenvaRex.Domain.Validators.Crypto
{
    public class CryptoQuantityValidator<T> : AboveAndBelowValidatorBase<T, decimal?> where T : ITradeValidationProperties
    {
        private readonly ITradeValidationProperties _validationProperties;

        public override string Name => "CryptoQuantityValidator";

        public CryptoQuantityValidator(ITradeValidationProperties validationProperties, Func<string> tooLow) : base(tooLow, null, null)
        {
            _validationProperties = validationProperties;
        }

        public override bool IsValid(ValidationContext<T> context, decimal? value)
        {
            // A missing quantity fails with an empty message rather than the too-low text.
            if (!value.HasValue)
            {
                SetMessage(string.Empty, context);
                return false;
            }

            var quantity = value.Value;
            // The minimum rule is left entirely to the market, and a quantity it rejects reports
            // TooLow.
            if (!_validationProperties.Market.SatisfiesMinimumQuantityForOrder(quantity))
            {
                SetMessage(TooLow?.Invoke(), context);
                return false;
            }
            return true;
        }
    }
}
