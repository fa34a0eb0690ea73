/*
 * Works out the money value of one point of movement for a CFD quantity: quantity times the
 * quantity and trailing-stop conversion factors, then converted into the account currency through
 * an FX rate looked up for the market currency and direction. When no rate is found, the value
 * keeps its unconverted amount and is tagged with the market currency id instead.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class CfdMarketPipPointValueCalculator : MarketCalculatorBase, ICfdMarketPipPointValueCalculator
    {
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IFxConversionRepository _fxConversionRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CfdMarketPipPointValueCalculator(IMoneyFactory moneyFactory, ICurrencyRepository currencyRepository, IFxConversionRepository fxConversionRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
            _fxConversionRepository = fxConversionRepository;
        }
    

        /// <summary>
        /// The value of one point for the quantity, in the market's currency, converted to the
        /// account currency when the rate is known.
        /// </summary>
        public Money Calculate(decimal quantity, decimal trailingStopConversionFactor, decimal quantityConversionFactor, int marketCurrencyId, Direction direction)
        {
            // For example quantity 2, quantity factor 10 and trailing-stop factor 0.01 give 0.2
            // per point.
            var value = quantity * quantityConversionFactor * trailingStopConversionFactor;
            var accountCurrency = _currencyRepository.FindAccountCurrency();
            var rate = _fxConversionRepository.Find(marketCurrencyId, accountCurrency.Id, direction);
            // Only a found rate changes both the amount and the currency; the fallback amount is
            // not scaled.
            return rate.HasValue
                ? _moneyFactory.Create(value * rate.Value, accountCurrency)
                : _moneyFactory.Create(value, marketCurrencyId);
        }
    }
}
