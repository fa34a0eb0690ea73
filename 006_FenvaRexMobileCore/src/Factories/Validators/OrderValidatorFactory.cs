using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Transaction;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    /// <summary>
    /// Builds the validator of an order's quantity (within its market's bounds) and price (positive).
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrderValidatorFactory : ValidatorFactory, IValidatorFactory<IOrderProperties>
    {
        public OrderValidatorFactory(ILocalizationProvider localizationProvider)
            : base(localizationProvider)
        {
        }

        public IValidator Create(IOrderProperties properties)
        {
            var validator = new InlineValidator<IOrderProperties>();
            validator.RuleFor(o => ((ITransactionProperties)o).Quantity).SetValidator(new QuantityValidator<IOrderProperties>(properties,
                () => LocalizationProvider["QuantityErrorTooLow"], () => LocalizationProvider["QuantityErrorTooHigh"]))
                .OverridePropertyName(nameof(ITransactionProperties.Quantity));
            validator.RuleFor(o => o.OrderPrice).NotNull().GreaterThan(0m).WithMessage(_ => LocalizationProvider["PriceErrorTooLow"]);
            return validator;
        }
    }
}
