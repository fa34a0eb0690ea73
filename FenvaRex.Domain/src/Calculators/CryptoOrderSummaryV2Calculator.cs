/*
 * Turns order inputs into crypto order summaries in the account's currency. Each public entry
 * first fixes a quantity and a value from its inputs, then the private Create adds the fee and the
 * total and wraps all three as money. Create reads the account currency from the repository on
 * every call, so a changed account currency shows in the next summary.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// The summary of a crypto market order in the account's currency: its value at the price, the fees
    /// (a percentage of the value, negative for a sale, as the market gives them per direction) and the
    /// total paid or received.
    /// </summary>
    public class CryptoOrderSummaryV2Calculator : ICryptoOrderSummaryV2Calculator
    {
        /// <summary>
        /// Fees come in as percentages, so 0.5 means half a percent of the value.
        /// </summary>
        private const decimal PercentToFractionRatio = 100m;

        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CryptoOrderSummaryV2Calculator(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
        }

        public ICryptoOrderSummaryV2 CalculateFromQuantity(decimal quantity, decimal price, decimal fees) =>
            Create(quantity, quantity * price, fees, MarketOrderQuantityType.NumberOfShares);

        /// <summary>
        /// A zero price yields quantity zero rather than a DivideByZeroException; e.g. value 100 at
        /// price 25 gives quantity 4.
        /// </summary>
        public ICryptoOrderSummaryV2 CalculateFromNotionalValue(decimal estimatedValue, decimal price, decimal fees) =>
            Create(price == 0 ? 0 : estimatedValue / price, estimatedValue, fees, MarketOrderQuantityType.NotionalValue);

        public ICryptoOrderSummaryV2 GetEmptyOrderSummary(MarketOrderQuantityType quantityType = MarketOrderQuantityType.NumberOfShares) =>
            new CryptoOrderSummaryV2(Money.Empty, Money.Empty, Money.Empty) { QuantityType = quantityType };

        /// <summary>
        /// A null position gives the empty summary; otherwise the value is units times price times
        /// rate, e.g. 2 units at 10 with rate 1.5 give 30, and the stop-limit level serves as the
        /// fee percentage.
        /// </summary>
        public ICryptoOrderSummaryV2 CalculateOrderSummaries(decimal? positions, decimal selectedCurrentPrice, decimal stopLimitOrderLevelPoints, decimal orderOfferedExchangeRates) =>
            positions is { } units
                ? Create(units, units * selectedCurrentPrice * orderOfferedExchangeRates, stopLimitOrderLevelPoints, MarketOrderQuantityType.NumberOfShares)
                : GetEmptyOrderSummary();

        private ICryptoOrderSummaryV2 Create(decimal quantity, decimal value, decimal fees, MarketOrderQuantityType quantityType)
        {
            var currency = _currencyRepository.FindAccountCurrency();
            // E.g. value 200 with fees -1.5 gives -3: the fee money shows 3 and the total 197.
            var feesValue = value * fees / PercentToFractionRatio;
            return new CryptoOrderSummaryV2(quantity, _moneyFactory.Create(value, currency), _moneyFactory.Create(Math.Abs(feesValue), currency),
                _moneyFactory.Create(value + feesValue, currency)) { QuantityType = quantityType };
        }
    }
}
