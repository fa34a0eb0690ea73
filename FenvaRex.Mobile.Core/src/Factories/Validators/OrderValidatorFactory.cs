using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Validators;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    /// <summary>
    /// Builds the order validator: an order's quantity within its market's bounds, its price above zero and far enough
    /// from the market's price, its value known once its quantity is.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrderValidatorFactory : ValidatorFactory, IValidatorFactory<IOrderProperties>
    {
        public OrderValidatorFactory(ILocalizationProvider localizationProvider)
            : base(localizationProvider)
        {
        }

        public IValidator Create(IOrderProperties properties) => new OrderValidator(properties, LocalizationProvider);
    }
}
