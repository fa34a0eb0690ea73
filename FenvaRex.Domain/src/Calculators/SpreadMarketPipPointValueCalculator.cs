/*
 * Values one point of a spread bet as quantity times the quantity conversion factor, labelled with
 * the account currency from the repository without any FX conversion.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class SpreadMarketPipPointValueCalculator : ISpreadMarketPipPointValueCalculator
    {
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SpreadMarketPipPointValueCalculator(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
        }
    

        /// <summary>
        /// A spread bet's stake is its value per point, in the account currency.
        /// </summary>
        public Money Calculate(decimal quantity, decimal quantityConversionFactor)
        {
            // For example a quantity of 5 with a factor of 1 gives 5 per point; unlike the CFD
            // calculator, no rate is applied.
            return _moneyFactory.Create(quantity * quantityConversionFactor, _currencyRepository.FindAccountCurrency());
        }
    }
}
