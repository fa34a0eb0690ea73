/*
 * Hands out crypto market order validators. Each one is new and bound to the given properties, and
 * uses the base class's localization provider for its messages.
 */
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Validators;
using FenvaRex.Mobile.Core.Validators.ValidationProperties.Interfaces;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    /// <summary>
    /// Builds the crypto market order's validator: its limit price, quantity and value within their limits.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class CryptoValidatorFactory : ValidatorFactory, IValidatorFactory<ICryptoValidationProperties>
    {
        /// <summary>
        /// The base class throws ArgumentNullException when the provider is null.
        /// </summary>
        public CryptoValidatorFactory(ILocalizationProvider localizationProvider)
            : base(localizationProvider)
        {
        }

        /// <summary>
        /// Nothing is cached: each call gives a validator fixed to the properties it was given.
        /// </summary>
        public IValidator Create(ICryptoValidationProperties properties) => new CryptoMarketOrderValidator(properties, LocalizationProvider);
    }
}
