using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Utilities.Interfaces;

namespace FenvaRex.Domain.Utilities
{
    /// <summary>
    /// Converts profit and loss between currencies. It depends on FX conversion, money creation,
    /// currency lookup and the interesting-items repository, all injected.
    /// </summary>
    public class PnLCurrencyConverter : IPnLCurrencyConverter
    {
        private readonly IFxConversionRepository _fxConversionRepository;
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;

        public PnLCurrencyConverter(
            IInterestingItemsRepository interestingItemsRepository,
            IFxConversionRepository fxConversionRepository,
            IMoneyFactory moneyFactory,
            ICurrencyRepository currencyRepository)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _fxConversionRepository = fxConversionRepository;
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
        }
    }
}
