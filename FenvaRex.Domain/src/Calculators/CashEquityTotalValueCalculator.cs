using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Shares times the price for the direction, in the market's currency.
    /// </summary>
    public class CashEquityTotalValueCalculator : TotalValueCalculatorBase, ICashEquityTotalValueCalculator
    {
        public CashEquityTotalValueCalculator(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository)
            : base(moneyFactory, currencyRepository)
        {
        }
    }
}
