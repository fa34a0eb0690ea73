/*
 * Converts profit and loss between a market's currency and the account currency. Both directions
 * look up the account currency, then find the rate from the market currency to it for the trade's
 * direction. Convert multiplies by that rate and ConvertBack divides by it.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Utilities.Interfaces;

namespace FenvaRex.Domain.Utilities
{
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
    

        /// <summary>
        /// Profit and loss comes in the market's currency and is reported in the account currency
        /// when a conversion rate is known; a missing value is zero.
        /// </summary>
        public Money Convert(decimal? profitAndLoss, IPnLCalculationInput pnlCalculationInput)
        {
            var market = pnlCalculationInput.Market;
            var accountCurrency = _currencyRepository.FindAccountCurrency();
            var rate = _fxConversionRepository.Find(market.MarketCurrencyId, accountCurrency.Id, pnlCalculationInput.Direction);
            // Without a rate the amount is left unconverted and is tagged with the market currency
            // id instead of the account currency. Example: a P&L of 150 at a rate of 0.8 gives 120
            // in the account currency; with no rate found it gives 150 in the market currency.
            return rate.HasValue
                ? _moneyFactory.Create((profitAndLoss ?? 0) * rate.Value, accountCurrency)
                : _moneyFactory.Create(profitAndLoss ?? 0, market.MarketCurrencyId);
        }

        public decimal? ConvertBack(decimal convertedProfitAndLoss, IPnLCalculationInput pnlCalculationInput)
        {
            var accountCurrency = _currencyRepository.FindAccountCurrency();
            var rate = _fxConversionRepository.Find(pnlCalculationInput.Market.MarketCurrencyId, accountCurrency.Id, pnlCalculationInput.Direction);
            // Reverses Convert, so 120 / 0.8 gives 150. A missing rate yields null rather than the
            // input, and a rate of zero makes the decimal division throw DivideByZeroException.
            return rate.HasValue ? convertedProfitAndLoss / rate.Value : null;
        }
    }
}
