/*
 * Builds the validation rules for a crypto market order once, in the constructor, and evaluates
 * them later against each instance. An optional limit price is bounded on both sides. Then exactly
 * one of two complementary branches runs, chosen by IsMinimumQuantityMet: a minimum-quantity check
 * when it is false, or checks on the money equivalent when it is true. The price and quantity
 * bounds come from the properties object passed in at construction, while the money maximum is
 * read from the instance being validated.
 */
using System;

using FluentValidation;

using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Validators.Base;
using FenvaRex.Mobile.Core.Validators.ValidationProperties.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;

namespace FenvaRex.Mobile.Core.Validators
{
    public class CryptoMarketOrderValidator : CryptoOrderValidatorBase<ICryptoValidationProperties>
    {
        public CryptoMarketOrderValidator(ICryptoValidationProperties properties, ILocalizationProvider localizationProvider)
        {
            // The low and high bounds are separate rules so each failure carries its own id. Both
            // still show the same message quoting the full range, so a value outside a range of 10
            // to 500 gets that one text whichever side it misses.
            When(p => p.LimitPriceCrypto.IsPopulated(), () =>
            {
                RuleFor(p => p.LimitPriceCrypto, "PriceErrorValueTooSmall")
                    .Must(p => p >= properties.MinimumLimitPrice)
                    .WithMessage(() => localizationProvider.Get("CryptoMarketOrderLimitPriceNotMeetCriteria",
                        new System.Collections.Generic.KeyValuePair<string, decimal>("minimum", properties.MinimumLimitPrice),
                        new System.Collections.Generic.KeyValuePair<string, decimal>("maximum", properties.MaximumLimitPrice)));

                RuleFor(p => p.LimitPriceCrypto, "PriceErrorValueTooBig")
                    .Must(p => p <= properties.MaximumLimitPrice)
                    .WithMessage(() => localizationProvider.Get("CryptoMarketOrderLimitPriceNotMeetCriteria",
                        new System.Collections.Generic.KeyValuePair<string, decimal>("minimum", properties.MinimumLimitPrice),
                        new System.Collections.Generic.KeyValuePair<string, decimal>("maximum", properties.MaximumLimitPrice)));
            });

            When(p => !p.IsMinimumQuantityMet, () =>
            {
                RuleFor(p => p.QuantityCrypto, "QuantityErrorValueTooSmall")
                    .Must(p => p >= properties.MinimumQuantity)
                    .WithMessage(() => localizationProvider.Get("CryptoCTLOrderMinimumQuantityNotMeetCriteria",
                        new System.Collections.Generic.KeyValuePair<string, decimal>("minimum", properties.MinimumQuantity),
                        new System.Collections.Generic.KeyValuePair<string, decimal>("maximum", properties.MaximumQuantity)));
            });

            When(p => p.IsMinimumQuantityMet, () =>
            {
                RuleFor(p => p.MoneyEquivalent, "MinimumMoneyValidRepresentation").MustNotBeError().WithMessage(() => localizationProvider.Get("Order_ValidLabel_MoneyRepresentation"));
                const int maximumRoundDectimalPlaces = 2;
                // The cap is a delegate over the whole object because it needs both the money
                // value and its limit from the same instance.
                Func<ICryptoValidationProperties, bool> withinMaximumMoneyEquivalent = (p) =>
                {
                    // should always check against two decimal places rounded down.
                    var factor = (decimal)Math.Pow(10, maximumRoundDectimalPlaces);
                    // Pow returns a double, so it is cast to decimal 100 before use. A missing
                    // value counts as zero. Truncate drops digits toward zero: 250.4999 becomes
                    // 25049.99, then 25049, then 250.49. That value passes against a maximum of
                    // 250.49 even though the raw value is above it.
                    var rounded = Math.Truncate((p.MoneyEquivalent ?? decimal.Zero) * factor) / factor;
                    return rounded <= p.MaximumMoneyEquivalent;
                };
                // The same maximum check is registered under two complementary conditions, so it
                // is reported once.
                When(p => p.StakeSummaryPrice.HasValue, () =>
                {
                    RuleFor(p => p, "MaximumMoneyValidRepresentation").Must(withinMaximumMoneyEquivalent).WithMessage(() => localizationProvider.Get("Order_ValidLabel_MoneyRepresentation"));
                });
                When(p => !p.StakeSummaryPrice.HasValue, () =>
                {
                    RuleFor(p => p, "MaximumMoneyValidRepresentation").Must(withinMaximumMoneyEquivalent).WithMessage(() => localizationProvider.Get("Order_ValidLabel_MoneyRepresentation"));
                });
            });
        }
    }
}
