/*
 * Base for the take-profit validators, shaped like the stop-loss base. Rules are added only when
 * the market exists with MarketAllowsTradeStopLimit set, Tolerance has a value and the market id
 * is not 0. The subclass supplies the comparison through AddLimitPriceValidation.
 */
using System;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Validation;
using FenvaRex.Mobile.Core.Validators.Base;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Validators
{
    public abstract class TakeProfitValidator : ValidatorBase<ITakeProfitProperties>
    {
        protected const string PriceErrorTooLowId = "PriceErrorTooLow";
        protected const string PriceErrorTooHighId = "PriceErrorTooHigh";
        protected const string PriceErrorZeroValueId = "PriceZero";

        protected const int Add = 1;
        protected const int Subtract = -1;

        /// <summary>
        /// Invoked from the base constructor, before subclass constructor bodies run. It receives
        /// the delegate that subclasses call to pick the buy or sell comparison.
        /// </summary>
        protected abstract void AddLimitPriceValidation(Func<ITakeProfitProperties> properties, ILocalizationProvider localizationProvider);

        protected TakeProfitValidator(Func<ITakeProfitProperties> properties, ILocalizationProvider localizationProvider)
        {
            When(p => p.Market != null && p.Market.MarketAllowsTradeStopLimit, () =>
            {
                When(p => p.Tolerance.HasValue, () =>
                {
                    //Can come in via Marketid 0 when page is still loading
                    When(p => p.Market != null && p.Market.MarketId != 0, () =>
                    {
                        AddLimitPriceValidation(properties, localizationProvider);
                    });
                });
            });
        }
    }
}
