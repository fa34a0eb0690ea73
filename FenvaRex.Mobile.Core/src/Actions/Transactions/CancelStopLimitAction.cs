/*
 * Cancels the take-profit and stop-loss orders a payload marks for cancelling, one at a time. Each
 * option's market settings type becomes an account id through GetTradingAccountAction, which the
 * order repository gets with the order and market ids. A refused cancel ends the loop with a
 * failed result.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;
using FenvaRex.Mobile.Core.Actions.Users.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public class CancelStopLimitAction : GuardedResultAction<ICancelStopLimitActionPayload, IResultPayload>, ICancelStopLimitAction
    {
        private readonly IOrderRepository _orderRepository;
        private readonly IGetTradingAccountAction _getTradingAccountAction;

        public CancelStopLimitAction(IOrderRepository orderRepository,
                                     IGetTradingAccountAction getTradingAccountAction)
        {
            _orderRepository = orderRepository;
            _getTradingAccountAction = getTradingAccountAction;
        }

        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        /// <summary>
        /// Cancels each existing stop/limit order the payload's options turned off, on the trading
        /// account of its market; the first refused cancel ends with its message. Nothing to
        /// cancel gives null.
        /// </summary>
        protected override async Task<IResultPayload> Execute(ICancelStopLimitActionPayload parameter, CancellationToken cancellationToken = default)
        {
            if (!parameter.ShouldCancel)
                return null;

            // Take profit is tried before stop loss; either may be null, and the filter below
            // skips it.
            var options = new ISelectableTransactionLimitOption[] { parameter.TakeProfitOption, parameter.StopLossOption };
            foreach (var option in options.Where(o => o?.IsCancelSelected is true))
            {
                var market = option.Market;
                var tradingAccountId = await _getTradingAccountAction.ExecuteGuarded(market.MarketSettingsType, cancellationToken);
                // A selected option must hold an order id, since Value is read here without a
                // check.
                var cancelled = await _orderRepository.CancelOrder(option.OrderId.Value, tradingAccountId, market.Id);
                // Only an Accepted status counts; a null reply or any other status ends the run,
                // and an order cancelled earlier in the loop stays cancelled.
                if (cancelled == null || cancelled.Status != (int)InstructionStatusCode.Accepted)
                    return ResultPayload.Create(false, cancelled?.ErrorMessage ?? cancelled?.InstructionStatusReasonTranslated);

                // Each accepted cancel clears the option's order id.
                option.OrderId = null;
            }

            // Also reached when ShouldCancel is set but neither option is selected, giving success
            // rather than null.
            return ResultPayload.Create(true);
        }
    }
}
