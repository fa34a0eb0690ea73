/*
 * Validates a nullable decimal order price against the order's properties. It has separate
 * messages, each built on demand, for a wrong value and for zero.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;

namespace FenvaRex.Domain.Validators.Order
{
    public class OrderPriceValidator : PropertyValidatorBase<decimal?>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderPriceValidator(IOrderProperties orderProperties, Func<string> wrongValue, Func<string> zeroValue)
        {
        }
    }
}
