/*
 * Works out an order's total value as the share count times the market's price for the chosen
 * direction, returned as money in the market's currency found through the repository. The method
 * is virtual, so derived classes may replace it.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Calculators.Abstractions
{
    public abstract class TotalValueCalculatorBase : ITotalValueCalculator
    {
        protected TotalValueCalculatorBase(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
        }

        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;
    

        /// <summary>
        /// Shares times the price for the direction, in the market's currency.
        /// </summary>
        public virtual Money CalculateTotalValue(IMarket market, Direction direction, decimal numberOfShares)
        {
            // For example 10 shares at a direction price of 2.5 give 25.
            var value = numberOfShares * market.GetPriceForDirection(direction);
            return _moneyFactory.Create(value, _currencyRepository.Find(market.MarketCurrencyId));
        }
    }
}
