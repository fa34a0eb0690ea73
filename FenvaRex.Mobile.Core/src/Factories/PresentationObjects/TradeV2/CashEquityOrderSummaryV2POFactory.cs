/*
 * Wraps a cash-equity order summary in a presentation object. The factory holds the summary
 * factory and the interesting-items repository from construction on.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public class CashEquityOrderSummaryV2POFactory : ICashEquityOrderSummaryV2POFactory
    {
        private readonly ICashEquityOrderSummaryV2Factory _orderSummaryFactory;
        private readonly IInterestingItemsRepository _interestingItemsRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CashEquityOrderSummaryV2POFactory(
            ICashEquityOrderSummaryV2Factory orderSummaryV2Factory,
            IInterestingItemsRepository interestingItemsRepository)
        {
            // Create calls this factory's parameterless Create for each new presentation object,
            // so each one gets the result of its own call rather than a shared summary.
            _orderSummaryFactory = orderSummaryV2Factory;
            _interestingItemsRepository = interestingItemsRepository;
        }

        /// <summary>
        /// A summary that starts at the costs of no order, its taxes shown.
        /// </summary>
        public FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces.ICashEquityOrderSummaryV2PO Create() =>
            new FenvaRex.Mobile.Core.PresentationObjects.TradeV2.CashEquityOrderSummaryV2PO(_orderSummaryFactory.Create(), true);
    }
}
