/*
 * Builds the trade ticket's validator. Every trade gets a quantity rule. The take-profit and
 * stop-loss option rules are added only when the given properties carry those options.
 */
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Transaction;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Validators.TransactionOptions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    public partial class TradeValidatorFactory
    {
        /// <summary>
        /// The base class throws ArgumentNullException when the provider is null. The plugin is
        /// kept as given.
        /// </summary>
        public TradeValidatorFactory(ILocalizationProvider localizationProvider, IInterestingItemsPlugin interestingItemsPlugin)
            : base(localizationProvider)
        {
            _interestingItemsPlugin = interestingItemsPlugin;
        }

        /// <summary>
        /// A trade is valid when its quantity is within the market's limits and its screen's take profit and stop loss pass
        /// their own rules (as a position's do).
        /// </summary>
        public IValidator Create(ISimulationTradeValidationProperties properties)
        {
            var validator = new InlineValidator<ISimulationTradeValidationProperties>();
            // QuantityValidator receives the properties when the validator is built, and its
            // messages through callbacks. OverridePropertyName keys the errors as "Quantity"
            // instead of a name taken from the cast expression.
            validator.RuleFor(t => ((ITransactionProperties)t).Quantity).SetValidator(new QuantityValidator<ISimulationTradeValidationProperties>(properties,
                () => LocalizationProvider["QuantityErrorTooLow"], () => LocalizationProvider["QuantityErrorTooHigh"]))
                .OverridePropertyName(nameof(ITransactionProperties.Quantity));
            // Decided once, at build time, from the argument. The rule's cast then expects every
            // instance validated later to implement the interface too.
            if (properties is ITransactionLimitOptionsProperties)
                validator.RuleFor(t => (ITransactionLimitOptionsProperties)t).SetValidator(new TransactionLimitOptionsValidator());
            return validator;
        }
    }
}
