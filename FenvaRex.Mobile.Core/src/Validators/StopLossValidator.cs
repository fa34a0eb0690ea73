/*
 * Base for the stop-loss validators. Its constructor adds rules only when the market exists with
 * MarketAllowsTradeStopStop set, Tolerance has a value and the market id is not 0. The subclass
 * then supplies the actual comparison through AddStopPriceValidation, using the properties
 * delegate to read current values while the rules are built.
 */
using System;

using FluentValidation;

using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;
using FenvaRex.Mobile.Core.Validators.Base;

namespace FenvaRex.Mobile.Core.Validators
{
    public abstract class StopLossValidator : ValidatorBase<IStopLossProperties>
    {
        protected const string PriceErrorTooLowId = "PriceErrorTooLow";
        protected const string PriceErrorTooHighId = "PriceErrorTooHigh";
        protected const string PriceErrorZeroValueId = "PriceZero";

        protected const int Add = 1;
        protected const int Subtract = -1;

        /// <summary>
        /// Called from the base constructor before any subclass constructor body has run, so
        /// overrides must not depend on subclass fields.
        /// </summary>
        protected abstract void AddStopPriceValidation(Func<IStopLossProperties> propertiesFunc, ILocalizationProvider localizationProvider);

        protected StopLossValidator(Func<IStopLossProperties> propertiesFunc, ILocalizationProvider localizationProvider)
        {
            When(p => p.Market != null && p.Market.MarketAllowsTradeStopStop, () =>
            {
                When(p => p.Tolerance.HasValue, () =>
                {
                    //Can come in via Marketid 0 when page is still loading
                    When(p => p.Market != null && p.Market.MarketId != 0, () =>
                    {
                        AddStopPriceValidation(propertiesFunc, localizationProvider);
                    });
                });
            });
        }

        private void AddStopTrailingValidation(Func<IStopLossProperties> propertiesFunc, ILocalizationProvider localizationProvider)
        {
            When(p => p.TrailingStopDistance.HasValue && p.TrailingStopDistance.Value != 0, () => RuleFor(p => ((ISelectableTransactionLimitOption)p).PriceValue)
                .Must((props, p) =>
                {
                    // Signed distance of the price from DealReference, flipped for a buy. A sell
                    // with DealReference 100 and price 95 gives 5, and a buy with price 105 also
                    // gives 5. A null DealReference makes the result null and fails the check.
                    var stopDistanceFromBid = (props.IsBuy ? -1 : 1) * (props.DealReference - p);
                    return stopDistanceFromBid >= props.TrailingStopDistance;
                })
                .WithDisplayName(() => localizationProvider.Get("BadStopDistanceFromBid"))
                .WithAdditionalData(() => propertiesFunc().CurrentBid.ToString()));
        }
    }
}
