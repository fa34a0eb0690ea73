/*
 * Requires a good-till-date order to carry an expiry date, while other expiry types pass
 * unchecked. It uses the same ExpiryDateTimeUtc message key as the date validator, so both
 * failures show the same text.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
using System.Collections.Generic;
using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Domain.Validators.Order
{
    public class OrderExpirationValidator : ValidatorBase<IOrderExpirationProperties>
    {
        public OrderExpirationValidator(Dictionary<string, string> errorMessages)
            : base(errorMessages)
        {
            // A "good till date" order needs its date.
            When(p => p.ExpiryType == OrderApplicability.GoodTillDate, () =>
                RuleFor(p => p.ExpiryDateTimeUtc).NotNull().WithMessage(_ => ErrorMessages[nameof(IOrderExpirationProperties.ExpiryDateTimeUtc)]));
        }
    }
}
