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
         
        }

        #endregion Constructors
    }
}
