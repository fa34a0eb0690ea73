/*
 * Checks a crypto market's estimated quantity. Zero fails with an empty message. A value below the
 * market's WebMinSize fails with the supplied error message. Any other value passes.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;

#nullable enable

namespace FenvaRex.Domain.Validators.Crypto
{
    public class CryptoMarketEstimatedQuantityValidator<T> : PropertyValidatorBase<T, decimal> where T : ITradeValidationProperties
    {
        private readonly ITradeValidationProperties _validationProperties;
        private readonly Func<string> _errorMessage;
        public override string Name => "CryptoMarketEstimatedQuantityValidator";

        public CryptoMarketEstimatedQuantityValidator(ITradeValidationProperties validationProperties, Func<string> errorMessage)
        {
            _validationProperties = validationProperties;
            _errorMessage = errorMessage;
        }

        public override bool IsValid(ValidationContext<T> context, decimal value)
        {
            // Zero is rejected before the size check and shows no text, so the field fails without
            // an error message.
            if (value == decimal.Zero)
            {
                SetMessage(string.Empty, context);
                return false;
            }
            var estimatedQuantity = value;
            // The comparison is strict, so a value equal to WebMinSize passes. With WebMinSize
            // 0.01, a value of 0.005 fails and 0.01 passes.
            if (estimatedQuantity < _validationProperties.Market.WebMinSize)
            {
                SetMessage(_errorMessage?.Invoke(), context);
                return false;
            }
            
            return true;
        }
    }
}
