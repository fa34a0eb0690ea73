/*
 * Holds what stop-limit transactions are built from: a stop-limit request factory plus separate
 * stop-loss and take-profit services. The constructor stores the three as given, in readonly
 * fields.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class StopLimitTransactionFactory : IStopLimitTransactionFactory
    {
        private readonly IStopLimitRequestFactory _stopLimitRequestFactory;
        /// <summary>
        /// Stop-loss and take-profit are handled by two distinct services rather than one.
        /// </summary>
        private readonly ITransactionStopLossService _transactionStopLossService;
        private readonly ITransactionTakeProfitService _transactionTakeProfitService;

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitTransactionFactory(
            IStopLimitRequestFactory stopLimitRequestFactory,
            ITransactionStopLossService transactionStopLossService,
            ITransactionTakeProfitService transactionTakeProfitService)
        {
            _stopLimitRequestFactory = stopLimitRequestFactory;
            _transactionStopLossService = transactionStopLossService;
            _transactionTakeProfitService = transactionTakeProfitService;
        }
    }
}
