using FenvaRex.Domain.Validators.Base;
using FluentValidation;
using System.Collections.Generic;
using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Domain.Validators.Order
{
    /// <summary>
    /// Validates order expiration properties, with messages drawn from the supplied dictionary.
    /// </summary>
    public class OrderExpirationValidator : ValidatorBase<IOrderExpirationProperties>
    {
        public OrderExpirationValidator(Dictionary<string, string> errorMessages)
            : base(errorMessages)
        {
        }
    }
}
