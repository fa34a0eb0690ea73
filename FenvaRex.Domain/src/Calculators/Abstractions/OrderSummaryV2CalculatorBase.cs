/*
 * Abstract base that keeps a money factory and a currency repository, passed in by subclasses, as
 * protected read-only fields for derived calculators to use.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Calculators.Abstractions
{
    public abstract class OrderSummaryV2CalculatorBase
    {
        protected readonly IMoneyFactory MoneyFactory;
        protected readonly ICurrencyRepository CurrencyRepository;

        protected OrderSummaryV2CalculatorBase(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository)
        {
            MoneyFactory = moneyFactory;
            CurrencyRepository = currencyRepository;
        }
    }
}
