using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// What the update-or-close command and the trade-update action read of the position details
    /// screen: the orders and positions it edits and the state of its edit. The screen edits one
    /// open position's stop and limit: it is no working order, holds no quote and no related
    /// positions, and asks for no notifications.
    /// </summary>
    public static class PositionDetailsViewModelExtensions
    {
        extension(IPositionDetailsViewModel viewModel)
        {
            /// <summary>
            /// The stop orders of the screen's positions; none before the screen has its positions.
            /// </summary>
            public IList<IOrder> StopOrders => viewModel.Orders(position => position.StopOrder);

            public IList<IOrder> LimitOrders => viewModel.Orders(position => position.LimitOrder);

            public List<IPositionPO> RelatedPositions => new List<IPositionPO>();

            public bool HasRelatedPositions => viewModel.RelatedPositions.Count > 0;

            public bool HasChangesToSubmit => viewModel.IsDirty;

            public IClosePositionsPO ClosePositionsPO => null;

            public bool IsWorkingOrder => false;

            public bool IsLimitOrder => false;

            public QuoteChange Quote => null;

            /// <summary>
            /// The screen prices no liability for an edit of its stop and limit.
            /// </summary>
            public Money Liability => default;

            public TimeSpan? OpenPositionLifecycle => null;

            public TimeSpan? DealtDurationForKpi => null;

            public DataFlowType? DataFlowType => null;

            public bool IsPendingNotificationOrderChange => false;

            public bool AreNotificationsEnabled => false;

            public IPositionDetailsPayload PositionDetailsPayload =>
                new global::FenvaRex.Mobile.Core.Actions.Transactions.Payloads.PositionDetailsPayload(viewModel.PositionsAggregate, false);

            private IList<IOrder> Orders(Func<IPosition, IOrder> order) =>
                (viewModel.PositionsAggregate?.Positions ?? new List<IPosition>()).Select(order).Where(o => o != null).ToList();
        }

        extension(IPositionPO positionPO)
        {
            /// <summary>
            /// The market of the row's position.
            /// </summary>
            public IMarket MarketInfo => positionPO.Position.Market;
        }

        extension(IMarket market)
        {
            public int MarketId => market.Id;
        }
    }
}
