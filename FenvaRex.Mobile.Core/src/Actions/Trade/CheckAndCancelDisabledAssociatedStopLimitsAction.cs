/*
 * Cancels the associated stop/limit orders that a position fetch returns for one market and quote
 * direction, then refreshes the locally held stop-limit entries for the ones that were cancelled.
 * ExecuteAction builds the fetch from the parameter's market, direction and order type, then sends
 * one cancel request per returned order through the order repository. When a cancel result's
 * status is Executed, the order is fetched again. Its associated resource is written as a position
 * only if no entry with that OrderId is already in the mapped associated stop-limit list, and only
 * then is the version updated.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Models.Trade;
using FenvaRex.Mobile.Core.DataRepository.AssociatedPosition;
using FenvaRex.Mobile.Core.DataRepository.AssociatedPositions.Models;
using FenvaRex.Domain.Enums;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <inheritdoc cref="ICheckAndCancelDisabledAssociatedStopLimitsAction"/>
    public partial class CheckAndCancelDisabledAssociatedStopLimitsAction : GuardedAction<CancelAssociatedStopLimitsParameter>, ICheckAndCancelDisabledAssociatedStopLimitsAction
    {
        private readonly IOrderRepository _orderRepository;
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        public CheckAndCancelDisabledAssociatedStopLimitsAction(IOrderRepository orderRepository,
            IUserRepository userRepository,
            IMapper mapper)
        {
            _orderRepository = orderRepository;
            _userRepository = userRepository;
            _mapper = mapper;
        }

        protected override async Task ExecuteAction(CancelAssociatedStopLimitsParameter parameter)
        {
            //Set Up Factories
            var positionFetchFactory = await PositionFetchOptionFactory.Build(_userRepository);

            positionFetchFactory.SetMarket(parameter.MarketId);

            // The first flag is true only for a Buy quote. The second flag is true for every order
            // type except Limit.
            var associatedPositionFetch = positionFetchFactory.BuildAssociatedOrder(parameter.QuoteDirection == Direction.Buy, parameter.OrderType != OrderType.Limit);

            var positionFactory = new PositionFactory();

            var associatedStopLimitedPositions = await associatedPositionFetch.GetPositionsAsync();

            //There's no stop limited positions, skip
            if (!associatedStopLimitedPositions.Any())
            {
                // An empty fetch result ends the action before any cancel request is sent.
                return;
            }

            //Do Cancelling
            foreach (var associatedPosition in associatedStopLimitedPositions)
            {
                // Orders are cancelled one at a time, each awaited before the next. The bool
                // returned by the refresh step is not used here.
                var id = associatedPosition.OrderId;
                // The cast throws InvalidCastException if a fetched position is not an
                // AssociatedOrder.
                var onboardingCorrelation = positionFactory.GetOnBoardingCorrelation((AssociatedOrder)associatedPosition);

                var orderResult = await _orderRepository.CancelOrderRequest(id, onboardingCorrelation);

                await UpdateStopLimitTransactionsIfRequired(orderResult, id);
            }
        }

        /// <summary>
        /// Returns false without touching local data unless the cancel status is Executed.
        /// Otherwise it returns whether UpdateStopLimitTransaction wrote an entry.
        /// </summary>
        private async Task<bool> UpdateStopLimitTransactionsIfRequired(FenvaRex.Domain.Models.Interfaces.Base.ITransactionResultBase orderResult, Guid id)
        {
            //Something went wrong while Cancelling stplim, leave to client to handle
            if (orderResult.Status != Domain.Enums.TransactionStatus.Executed)
            {
                return false;
            }

            var updatedOne = await UpdateStopLimitTransaction(id);

            return updatedOne;
        }

        private async Task<bool> UpdateStopLimitTransaction(Guid id)
        {
            var order = await _orderRepository.TryFetchOrder(id);

            //If still can't find then leave to client to remove
            if (order == null)
            {
                return false;
            }

            // If the mapping result or its Items is null, the order counts as not found, and the
            // entry is written.
            var alreadyUpdatedOne = _mapper.Map<IPositionsPageable<Domain.Models.Interfaces.IPosition>>(GetAssociatedStopLimit())?.Items?.FirstOrDefault(x => x.OrderId == id);

            if (alreadyUpdatedOne != null)
            {
                // An entry with this OrderId is already present, so nothing is added and the
                // version is left alone.
                return false;
            }

            var orderPosition = order.AssociatedOrderResource.CopyAs<Domain.Models.Interfaces.IPosition>();

            UpdateStopLimitTransaction(orderPosition);
            // The version update follows the write and happens only when an entry was actually
            // written.
            AssociatedPositionsVersionService.TryUpdateVersion(UpdateToken);

            return true;
        }
    }
}
