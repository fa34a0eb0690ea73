#region using

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Presenters.Portfolio.PortfolioList;
using FenvaRex.Mobile.Core.Presenters.Portfolio.PortfolioList.Builders.Positions.OpenPositions;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using MvvmCross.Base;
using MvvmCross.Plugin.Visibility;

#endregion

namespace FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll
{
    /// <summary>
    /// Closes every open position; it holds two close-position actions, the positions aggregate
    /// factory, the open-positions and trades-history pools, and an active-orders processor.
    /// </summary>
    public class CloseAllPositionsAction : CloseAllTradesActionBase, ICloseAllPositionsAction
    {
        private readonly IClosePositionAction _closePositionAction;
        private readonly IClosePositionV2Action _closePositionV2Action;
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;
        private readonly IActiveOrdersDraleliaUpdatesListenerProcessor _activeOrdersDraleliaUpdatesListenerProcessor;
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly ITradesHistoryPool _tradesHistoryPool;

        /// <summary>
        /// Aggregates gathered for the positions being closed; the list stays null until something
        /// assigns it.
        /// </summary>
        private List<IPositionsAggregate> _positionsAggregates;

        /// <summary>
        /// Empty override; the source the action was attached from adds no behaviour here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        /// <summary>
        /// Takes the open position items that are to be closed; the body is empty, so nothing is
        /// built or subscribed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAndSubscribePositionsAggregates(IEnumerable<IPOBase> openPositions)
        {
        }
    }
}
