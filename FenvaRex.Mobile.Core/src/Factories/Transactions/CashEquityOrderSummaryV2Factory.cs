/*
 * Turns an order's figures, or none at all, into an order summary of money values. Create with a
 * parameter looks up the market's currency and the account's, then converts each optional figure
 * through ToMoney. The parameterless Create gives a summary whose five values are all empty.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public class CashEquityOrderSummaryV2Factory : ICashEquityOrderSummaryV2Factory
    {
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CashEquityOrderSummaryV2Factory(
            IMoneyFactory moneyFactory,
            ICurrencyRepository currencyRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
        }

        /// <summary>
        /// The value of the shares is in the market's currency; the conversion, commission, tax and total in the account's.
        /// A figure not given stays empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICashEquityOrderSummaryV2 Create(ICreateCashEquityOrderSummaryV2ActionParameter parameter)
        {
            var marketCurrency = _currencyRepository.Find(parameter.Market.MarketCurrencyId);
            // Without an account currency, every account-side figure falls back to the market's
            // currency; if both lookups fail, all five values come out empty.
            var accountCurrency = _currencyRepository.FindAccountCurrency() ?? marketCurrency;
            // The arguments run conversion, order value, commission, tax, total. For example,
            // OrderValue 1250.5 with Commission null gives the order value in the market currency
            // and an empty commission.
            return new CashEquityOrderSummaryV2(ToMoney(parameter.FxConversion, accountCurrency), ToMoney(parameter.OrderValue, marketCurrency),
                ToMoney(parameter.Commission, accountCurrency), ToMoney(parameter.Tax, accountCurrency), ToMoney(parameter.TotalValue, accountCurrency));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICashEquityOrderSummaryV2 Create() =>
            new CashEquityOrderSummaryV2(Money.Empty, Money.Empty, Money.Empty, Money.Empty, Money.Empty);

        /// <summary>
        /// Zero counts as a value and becomes money; only a null figure or a missing currency
        /// yields Money.Empty.
        /// </summary>
        private Money ToMoney(decimal? value, ICurrency currency) =>
            value.HasValue && currency != null ? _moneyFactory.Create(value.Value, currency) : Money.Empty;
    }
}
