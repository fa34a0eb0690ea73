using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Validators.ValidationProperties.Interfaces;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    /// <summary>
    /// Builds the checks of a crypto market order: a number of units the market takes, and no more units sold than are held.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class CryptoValidatorFactory : ValidatorFactory, IValidatorFactory<ICryptoValidationProperties>
    {
        public CryptoValidatorFactory(ILocalizationProvider localizationProvider)
            : base(localizationProvider)
        {
        }

        public IValidator Create(ICryptoValidationProperties properties)
        {
            var validator = new InlineValidator<ICryptoValidationProperties>();
            validator.RuleFor(p => p.Quantity)
                .Must((p, quantity) => quantity == null || p.Market.SatisfiesMinimumQuantityForOrder(quantity.Value))
                .When(p => p.CurrentSegment != FenvaRex.Domain.Models.Enums.MarketOrderQuantityType.NotionalValue)
                .WithMessage(_ => LocalizationProvider["QuantityErrorTooLow"]);
            validator.RuleFor(p => p.Quantity)
                .Must((p, quantity) => quantity == null || quantity.Value <= p.AvailableQuantity)
                .When(p => p.Direction == Direction.Sell && p.CurrentSegment != FenvaRex.Domain.Models.Enums.MarketOrderQuantityType.NotionalValue)
                .WithMessage(_ => LocalizationProvider["QuantityErrorTooHigh"]);
            return validator;
        }
    }
}
