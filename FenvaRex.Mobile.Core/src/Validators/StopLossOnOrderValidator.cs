/*
 * Adds the stop-price rule for a stop loss attached to an order: the stop must sit at least
 * Tolerance away from DealReference, below it for a buy and above it for a sell.
 */
using System;

using FluentValidation;

using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;

namespace FenvaRex.Mobile.Core.Validators
{
    public class StopLossOnOrderValidator : StopLossValidator
    {
        public StopLossOnOrderValidator(Func<IStopLossProperties> propertiesFunc, ILocalizationProvider localizationProvider)
            : base(propertiesFunc, localizationProvider)
        {
        }

        protected override void AddStopPriceValidation(Func<IStopLossProperties> propertiesFunc, ILocalizationProvider localizationProvider)
        {
            When(p => p.StopPrice.HasValue, () =>
            {
                Func<IStopLossProperties, bool> stopPriceValid;

                // The direction is fixed here, when the rules are built, because the When action
                // runs during construction; later changes to IsBuy do not switch the comparison. A
                // buy with DealReference 100 and Tolerance 2 needs a stop of 98 or less.
                if (propertiesFunc().IsBuy)
                {
                    stopPriceValid = p => p.StopPrice <= p.DealReference - p.Tolerance;
                }
                else
                {
                    stopPriceValid = p => p.StopPrice >= p.DealReference + p.Tolerance;
                }

                When(p => p.DealReference.HasValue, () =>
                {
                    RuleFor(p => p, PriceErrorZeroValueId)
                        .Must(stopPriceValid);
                });
            });
        }
    }
}
