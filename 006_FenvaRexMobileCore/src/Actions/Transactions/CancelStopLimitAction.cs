using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Factories;
using FenvaRex.Mobile.Core.Actions.Transactions.Factories;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;
using FenvaRex.Mobile.Core.Actions.Users.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Cancels a stop or limit order described by the payload, with the order repository and the
    /// trading account lookup as collaborators.
    /// </summary>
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

        /// <summary>
        /// Empty on purpose: the action source is ignored, so the action behaves the same whatever
        /// triggered it.
        /// </summary>
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }
    }
}
