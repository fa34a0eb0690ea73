/*
 * Formats a decimal amount as text in the account's currency, including its symbol. The repository
 * supplies the account currency, the money factory builds a value from amount and currency, and
 * that value's formatted text is returned.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Converters
{
    
    [SingleInstanceIoCRegistration(registerAsSelf: false)]
    public class DecimalToCurrencyStringConverter : IDecimalToCurrencyStringConverter
    {
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;

        public DecimalToCurrencyStringConverter(IMoneyFactory moneyFactory,
            ICurrencyRepository currencyRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
        }
    

        public string ConvertToFormattedCurrencyWithSymbolString(decimal value)
        {
            // The account currency is looked up on every call rather than stored, so each result
            // uses whatever the repository returns at that moment.
            return _moneyFactory.Create(value, _currencyRepository.FindAccountCurrency()).FormattedWithCurrencySymbol;
        }
    }
}
