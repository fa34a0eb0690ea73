/*
 * When a price alert's expiry is GTD, its UTC expiry must be later than the current UTC time. The
 * check runs at validation time, so a date that was valid when set can fail later.
 */
using FenvaRex.Domain.Enums;
using System.Collections.Generic;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;

namespace FenvaRex.Domain.Validators.Order
{
    public class PriceAlertExpirationValidator: ValidatorBase<IPriceAlertExpirationProperties>
    {
        public PriceAlertExpirationValidator(Dictionary<string, string> errorMessages)
            : base(errorMessages)
        {
            // A "good till date" alert's date must lie ahead.
            When(p => p.ExpiryType == AlertExpiry.GTD, () =>
                RuleFor(p => p.ExpiryDateTimeUtc).Must(d => d > DateTime.UtcNow).WithMessage(_ => ErrorMessages[nameof(IPriceAlertExpirationProperties.ExpiryDateTimeUtc)]));
        }
    }
}
