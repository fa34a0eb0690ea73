using System.Collections.Generic;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;

namespace FenvaRex.Domain.Validators.Order
{
    /// <summary>
    /// Validates price alert expiry, with messages drawn from the supplied dictionary.
    /// </summary>
    public class PriceAlertExpirationValidator: ValidatorBase<IPriceAlertExpirationProperties>
    {
        public PriceAlertExpirationValidator(Dictionary<string, string> errorMessages)
            : base(errorMessages)
        {
        }
    }
}
