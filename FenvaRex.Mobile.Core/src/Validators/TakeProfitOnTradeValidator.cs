/*
 * Adds the limit-price rule for a take profit on a trade: the limit must be strictly above
 * StakeReference for a buy and strictly below it for a sell, with no tolerance.
 */
using System;

using FluentValidation;

using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;

namespace FenvaRex.Mobile.Core.Validators
{
    public class TakeProfitOnTradeValidator : TakeProfitValidator
    {
        public TakeProfitOnTradeValidator(Func<ITakeProfitProperties> properties, ILocalizationProvider localizationProvider)
            : base(properties, localizationProvider)
        {
        }

        protected override void AddLimitPriceValidation(Func<ITakeProfitProperties> properties, ILocalizationProvider localizationProvider)
        {
            When(p => p.LimitPrice.HasValue, () =>
            {
                Func<ITakeProfitProperties, bool> limitPriceValid;

                // IsBuy is fixed when the rules are built. A buy with StakeReference 50 rejects a
                // limit of exactly 50, and the rule is skipped while StakeReference is missing.
                if (properties().IsBuy)
                {
                    limitPriceValid = p => p.LimitPrice > p.StakeReference;
                }
                else
                {
                    limitPriceValid = p => p.LimitPrice < p.StakeReference;
                }

                When(p => p.StakeReference.HasValue, () =>
                {
                    RuleFor(p => p, PriceErrorZeroValueId).Must(limitPriceValid);
                });
            });
        }
    }
}
