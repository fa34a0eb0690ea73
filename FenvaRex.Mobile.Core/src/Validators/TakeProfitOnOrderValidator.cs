/*
 * Adds the limit-price rule for a take profit on an order: the limit must be at least Tolerance
 * beyond StakeReference, above it for a buy and below it for a sell.
 */
using System;

using FluentValidation;

using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;

namespace FenvaRex.Mobile.Core.Validators
{
    public class TakeProfitOnOrderValidator : TakeProfitValidator
    {
        public TakeProfitOnOrderValidator(Func<ITakeProfitProperties> properties, ILocalizationProvider localizationProvider)
            : base(properties, localizationProvider)
        {
        }

        protected override void AddLimitPriceValidation(Func<ITakeProfitProperties> properties, ILocalizationProvider localizationProvider)
        {
            When(p => p.LimitPrice.HasValue, () =>
            {
                Func<ITakeProfitProperties, bool> limitPriceValid;

                // IsBuy is read once while the rules are built. A buy with StakeReference 50 and
                // Tolerance 0.5 needs a limit of 50.5 or more. The inner condition also requires
                // Tolerance, so the rule is skipped when either value is missing.
                if (properties().IsBuy)
                {
                    limitPriceValid = p => p.LimitPrice >= p.StakeReference + p.Tolerance;
                }
                else
                {
                    limitPriceValid = p => p.LimitPrice <= p.StakeReference - p.Tolerance;
                }

                When(p => p.StakeReference.HasValue && p.Tolerance.HasValue, () =>
                {
                    RuleFor(p => p, PriceErrorZeroValueId)
                        .Must(limitPriceValid);
                });
            });
        }
    }
}
