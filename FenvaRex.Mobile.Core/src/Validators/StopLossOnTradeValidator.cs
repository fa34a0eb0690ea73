/*
 * Adds the stop-price rule for a stop loss on a trade: the stop must be strictly below
 * DealReference for a buy and strictly above it for a sell, with no tolerance margin.
 */
using System;

using FluentValidation;

using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;

namespace FenvaRex.Mobile.Core.Validators
{
    public class StopLossOnTradeValidator : StopLossValidator
    {
        public StopLossOnTradeValidator(Func<IStopLossProperties> propertiesFunc, ILocalizationProvider localizationProvider)
            : base(propertiesFunc, localizationProvider)
        {
        }

        protected override void AddStopPriceValidation(Func<IStopLossProperties> propertiesFunc, ILocalizationProvider localizationProvider)
        {
            When(p => p.StopPrice.HasValue, () =>
            {
                Func<IStopLossProperties, bool> stopPriceValid;

                // IsBuy is read once while the rules are built, so the chosen comparison stays for
                // the validator's life. A sell with DealReference 100 rejects a stop of exactly
                // 100.
                if (propertiesFunc().IsBuy)
                {
                    stopPriceValid = p => p.StopPrice < p.DealReference;
                }
                else
                {
                    stopPriceValid = p => p.StopPrice > p.DealReference;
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
