using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Margin may be quoted in a currency other than the account's, so the currency and FX
    /// conversion repositories go with the money factory.
    /// </summary>
    public class MarginRequiredCalculator : IMarginRequiredCalculator
    {
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IFxConversionRepository _fxConversionRepository;

        /// <summary>
        /// Stores its dependencies without null checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarginRequiredCalculator(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository, IFxConversionRepository fxConversionRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
            _fxConversionRepository = fxConversionRepository;
        }
    }
}
