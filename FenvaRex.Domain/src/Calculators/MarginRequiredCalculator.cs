/*
 * Calculates margin figures for trades. A simulated order's margin is the difference between the
 * response's two totals, in the response's currency. A knockout trade's margin comes from
 * quantity, knockout price and multiplier, converted to the account currency through an FX rate
 * for the market currency and direction.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class MarginRequiredCalculator : IMarginRequiredCalculator
    {
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IFxConversionRepository _fxConversionRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarginRequiredCalculator(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository, IFxConversionRepository fxConversionRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
            _fxConversionRepository = fxConversionRepository;
        }
    

        /// <summary>
        /// The margin a trade adds is the simulated total requirement less the actual one.
        /// </summary>
        public Money Calculate(ISimulateTradeOrderResponse simulateTradeOrderResponse)
        {
            // A trade that frees margin gives a negative amount; a simulated total of 1500 against
            // an actual 1000 gives 500.
            var margin = simulateTradeOrderResponse.SimulatedTotalMarginRequirement - simulateTradeOrderResponse.ActualTotalMarginRequirement;
            return _moneyFactory.Create(margin, simulateTradeOrderResponse.CurrencyId);
        }

        /// <summary>
        /// A knockout's margin is its full cost (quantity times knockout price), converted to the
        /// account currency when the rate is known.
        /// </summary>
        public Money CalculateForKnockoutTrade(decimal quantity, decimal koPrice, IMarket market, Direction direction, decimal? multiplier)
        {
            // A missing multiplier counts as one; a quantity of 10 at a knockout price of 4.5 with
            // multiplier 2 gives 90.
            var value = quantity * koPrice * (multiplier ?? 1);
            var accountCurrency = _currencyRepository.FindAccountCurrency();
            var rate = _fxConversionRepository.Find(market.MarketCurrencyId, accountCurrency.Id, direction);
            // Without a rate, the amount stays unconverted and is tagged with the market currency.
            return rate.HasValue
                ? _moneyFactory.Create(value * rate.Value, accountCurrency)
                : _moneyFactory.Create(value, market.MarketCurrencyId);
        }
    }
}
