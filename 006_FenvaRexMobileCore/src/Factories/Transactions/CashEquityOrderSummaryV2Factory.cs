using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Models.Transactions.TransactionConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    /// <summary>
    /// Holds a money factory and the currency repository for building cash-equity order summaries.
    /// The constructor only stores the two services as given and does no lookup.
    /// </summary>
    public class CashEquityOrderSummaryV2Factory : ICashEquityOrderSummaryV2Factory
    {
        private readonly IMoneyFactory _moneyFactory;
        private readonly ICurrencyRepository _currencyRepository;

        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor into its callers, so it keeps
        /// its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CashEquityOrderSummaryV2Factory(
            IMoneyFactory moneyFactory,
            ICurrencyRepository currencyRepository)
        {
            _moneyFactory = moneyFactory;
            _currencyRepository = currencyRepository;
        }
    }
}
