/*
 * Builds Money values from an amount and a currency given as an object, an ISO code or a numeric
 * id. Codes and ids are resolved through the currency repository. CreateZero gives either a zero
 * amount in a chosen currency or the shared Money.Empty.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;

    using SOLRIRO.FenvaRex.Common;
    
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Inputs;
    using FenvaRex.Domain.Inputs.Interfaces;
    using FenvaRex.Domain.Repositories.Interfaces;
    using FenvaRex.Domain.Values;

    /// <summary>
    ///     A factory for creating Money instances
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class MoneyFactory : IMoneyFactory
    {
        #region Fields

        /// <summary>
        ///     The currency repository
        /// </summary>
        private readonly ICurrencyRepository _currencyRepository;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Initialises a new instance of the <see cref="MoneyFactory" /> class.
        /// </summary>
        /// <param name="currencyRepository">
        /// The currency repository.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MoneyFactory(ICurrencyRepository currencyRepository)
        {
            _currencyRepository = currencyRepository;
        }

        #endregion Constructors
    

        /// <summary>
        /// No lookup is done; the currency object given is used as it is.
        /// </summary>
        public Money Create(decimal value, ICurrency currency)
        {
            return new Money(value, currency);
        }

        /// <summary>
        /// How the ISO code is matched, and what happens when it is unknown, is left to the
        /// repository's Find.
        /// </summary>
        public Money Create(decimal value, string currencyIso)
        {
            return new Money(value, _currencyRepository.Find(currencyIso));
        }

        /// <summary>
        /// As with the ISO overload, the id is resolved by the repository's Find, which also
        /// decides the outcome for an unknown id.
        /// </summary>
        public Money Create(decimal value, int currencyId)
        {
            return new Money(value, _currencyRepository.Find(currencyId));
        }

        public Money CreateZero(int? currencyId = null)
        {
            // Example: CreateZero(3) gives zero in the currency found for id 3, while CreateZero()
            // gives Money.Empty. MarginFactory.CreateEmpty uses the latter form for every amount.
            return currencyId.HasValue ? new Money(decimal.Zero, _currencyRepository.Find(currencyId.Value)) : Money.Empty;
        }
    }
}
