/*
 * Collects the price, quantity and money-equivalent rules for an order in the constructor. Price
 * rules are split on IsGuaranteed, and quantity rules on the IsMinimumQuantityMet and
 * IsMaximumQuantityMet flags. The money rules run only once the minimum quantity is met. Limits
 * and market data come from the properties object given at construction, which must also implement
 * ITransactionProperties for the guaranteed branch, while the values checked come from the
 * instance being validated.
 */
using System.Collections.Generic;

using FluentValidation;

using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Shared.Abstractions.ViewModels.ValidationProperties;
using FenvaRex.Mobile.Core.Validators.Base;

namespace FenvaRex.Mobile.Core.Validators
{
    public class OrderValidator : ValidatorBase<IOrderProperties>
    {
        /// <summary>
        /// Rule ids; the price ids are shared by the guaranteed and non-guaranteed branches, so a
        /// failure carries the same id either way.
        /// </summary>
        private const string MaximumQuantityErrorId = "MaximumQuantityTradeError";
        private const string MinimumQuantityErrorId = "MinimumQuantityTradeError";
        private const string PriceWrongValueId = "PriceWrongValue";
        private const string PriceErrorZeroValueId = "PriceZero";

        public OrderValidator(IOrderProperties properties, ILocalizationProvider localizationProvider)
        {
            // Both rules run the same error check on MoneyEquivalent and differ only in id, so one
            // bad value fails both.
            When(p => p.IsMinimumQuantityMet, () =>
            {
                RuleFor(p => p.MoneyEquivalent, "MinimumMoneyValidRepresentation").MustNotBeError().WithDisplayName(() => localizationProvider.Get("Order_ValidLabel_MoneyRepresentation"));
                RuleFor(p => p.MoneyEquivalent, "MaximumMoneyValidRepresentation").MustNotBeError().WithDisplayName(() => localizationProvider.Get("Order_ValidLabel_MoneyRepresentation"));
            });

            OrderPriceHasToBeWithinLimits(properties, localizationProvider);

            QuantityHasToBeWithinLimits(properties, localizationProvider);
        }

        private void OrderPriceHasToBeWithinLimits(IOrderProperties properties, ILocalizationProvider localizationProvider)
        {
            // A guaranteed order must have a price above the market spread, with the market's own
            // message, rather than just above zero.
            // A missing price is not above the maximum: the rule before it reports it.
            When(p => p.IsGuaranteed, () =>
            {
                // The spread is read from the constructor's properties at validation time. A null
                // price fails this rule, since a lifted comparison with null is false.
                RuleFor(p => p.OrderPrice, PriceErrorZeroValueId)
                    .Must(p => p > ((ITransactionProperties)properties).Market.Spread)
                    .WithMessage(_ => ((ITransactionProperties)properties).Market.PriceZeroMessage);

                RuleFor(p => p.OrderPrice, PriceWrongValueId)
                    .Must(p => p == null || p <= properties.MaximumPriceValue)
                    .WithDisplayName(() => localizationProvider.Get("PriceTooHighYMaximum", new KeyValuePair<string, decimal>("maximum", properties.MaximumPriceValue)));
            });

            When(p => !p.IsGuaranteed, () =>
            {
                // Zero, negative and null prices all fail this rule.
                RuleFor(p => p.OrderPrice, PriceErrorZeroValueId)
                    .Must(p => p > 0)
                    .WithDisplayName(() => localizationProvider.Get("PriceZero"));

                RuleFor(p => p.OrderPrice, PriceWrongValueId)
                    .Must(p => p == null || p <= properties.MaximumPriceValue)
                    .WithDisplayName(() => localizationProvider.Get("PriceTooHighYMaximum", new KeyValuePair<string, decimal>("maximum", properties.MaximumPriceValue)));
            });
        }

        private void QuantityHasToBeWithinLimits(IOrderProperties properties, ILocalizationProvider localizationProvider)
        {
            // These two conditions never both hold, so at most one quantity error appears. With a
            // minimum of 1, a quantity of 0.5 is reported as too small only while
            // IsMinimumQuantityMet is false, and the maximum is checked only after that flag is
            // true.
            When(p => !p.IsMinimumQuantityMet, () => RuleFor(p => ((ITransactionProperties)p).Quantity, MinimumQuantityErrorId)
                .Must(p => p >= properties.MinimumQuantityForTrade)
                .WithDisplayName(() => localizationProvider.Get("MinimumQuantityYMinimum", new KeyValuePair<string, decimal>("minimum", properties.MinimumQuantityForTrade))));

            When(p => p.IsMinimumQuantityMet && !p.IsMaximumQuantityMet, () => RuleFor(p => ((ITransactionProperties)p).Quantity, MaximumQuantityErrorId)
                .Must(p => p <= properties.QuantityMaximumForTrade)
                .WithDisplayName(() => localizationProvider.Get("MaximumQuantityYMaximum", new KeyValuePair<string, decimal>("maximum", properties.QuantityMaximumForTrade))));
        }
    }
}
