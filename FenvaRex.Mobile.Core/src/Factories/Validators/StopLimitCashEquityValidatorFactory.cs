/*
 * Hands out a new two-rule validator on each call; its error texts are looked up in localization
 * when a rule fails.
 */
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    /// <summary>
    /// Builds the validator of a cash-equity stop or limit order: a positive price and a positive quantity.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class StopLimitCashEquityValidatorFactory : ValidatorFactory, IValidatorFactory<IStopLimitCashEquityProperties>
    {
        /// <summary>
        /// The base class throws ArgumentNullException when the provider is null.
        /// </summary>
        public StopLimitCashEquityValidatorFactory(ILocalizationProvider localizationProvider)
            : base(localizationProvider)
        {
        }

        public IValidator Create(IStopLimitCashEquityProperties properties)
        {
            // The properties argument is not read; the validator checks whatever instance it is
            // later given.
            var validator = new InlineValidator<IStopLimitCashEquityProperties>();
            // The localized text replaces only GreaterThan's message, so a zero price shows
            // PriceErrorTooLow. A missing price gets NotNull's default message.
            validator.RuleFor(o => o.Price).NotNull().GreaterThan(0m).WithMessage(_ => LocalizationProvider["PriceErrorTooLow"]);
            // Same pattern as the price rule: a quantity of 0 shows QuantityErrorTooLow.
            validator.RuleFor(o => o.Quantity).NotNull().GreaterThan(0m).WithMessage(_ => LocalizationProvider["QuantityErrorTooLow"]);
            return validator;
        }
    }
}
