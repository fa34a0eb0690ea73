using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Transaction;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    public partial class TradeValidatorFactory
    {
        public TradeValidatorFactory(ILocalizationProvider localizationProvider, IInterestingItemsPlugin interestingItemsPlugin)
            : base(localizationProvider)
        {
            _interestingItemsPlugin = interestingItemsPlugin;
        }

        /// <summary>
        /// A trade is valid when its quantity is within the market's limits.
        /// </summary>
        public IValidator Create(ISimulationTradeValidationProperties properties)
        {
            var validator = new InlineValidator<ISimulationTradeValidationProperties>();
            validator.RuleFor(t => ((ITransactionProperties)t).Quantity).SetValidator(new QuantityValidator<ISimulationTradeValidationProperties>(properties,
                () => LocalizationProvider["QuantityErrorTooLow"], () => LocalizationProvider["QuantityErrorTooHigh"]))
                .OverridePropertyName(nameof(ITransactionProperties.Quantity));
            return validator;
        }
    }
}
