/*
 * For good-till-date orders, the UTC expiry must be later than the current UTC time. A failure
 * takes its message from the dictionary entry under the ExpiryDateTimeUtc key, and the lookup
 * throws if that key is absent.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
using System.Collections.Generic;
using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Domain.Validators.Order
{
    public class OrderExpirationDateValidator : ValidatorBase<IOrderExpirationProperties>
    {
        public OrderExpirationDateValidator(Dictionary<string, string> errorMessages)
            : base(errorMessages)
        {
            // A "good till date" order's date must lie ahead.
            When(p => p.ExpiryType == OrderApplicability.GoodTillDate, () =>
                RuleFor(p => p.ExpiryDateTimeUtc).Must(d => d > DateTime.UtcNow).WithMessage(_ => ErrorMessages[nameof(IOrderExpirationProperties.ExpiryDateTimeUtc)]));
        }
    }
}
