/*
 * Trade validator factory built on the shared ValidatorFactory base and exposed as an
 * IValidatorFactory of ISimulationTradeValidationProperties; the attribute registers it with the
 * IoC container as a single instance.
 */
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Factories.Validators.Abstractions;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Domain.Validators.Transaction;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
    [SingleInstanceIoCRegistration(false)]
    public partial class TradeValidatorFactory : ValidatorFactory, IValidatorFactory<ISimulationTradeValidationProperties>
    {
        /// <summary>
        /// Readonly, so only a constructor of this class can assign it; it then stays fixed for the
        /// factory's lifetime.
        /// </summary>
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
    }
}
