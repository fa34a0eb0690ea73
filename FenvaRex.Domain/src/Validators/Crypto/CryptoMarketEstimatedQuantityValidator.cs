/*
 * Validates a nullable decimal estimated quantity on a crypto market. It is given the trade's
 * validation properties and builds its error text on demand through a Func.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;

namespace FenvaRex.Domain.Validators.Crypto
{
    public class CryptoMarketEstimatedQuantityValidator : PropertyValidatorBase<decimal?>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CryptoMarketEstimatedQuantityValidator(ITradeValidationProperties validationProperties, Func<string> errorMessage)
        {
        }
    }
}
