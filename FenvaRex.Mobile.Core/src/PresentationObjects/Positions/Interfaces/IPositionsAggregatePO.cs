using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces
{
    /// <summary>
    /// The open positions of one market, grouped under a collapsing header.
    /// </summary>
    public interface IPositionsAggregatePO : IPositionPOBase
    {
        IPositionsAggregate PositionsAggregate { get; }

        IReadOnlyList<IPositionPO> Positions { get; }

        int MarketId { get; }

        IPositionCollapsingItemPO CollapsingItem { get; }

        /// <summary>
        /// The aggregate's first position.
        /// </summary>
        IPositionPO PositionPO => Positions?.FirstOrDefault();

        /// <summary>
        /// The aggregate's direction.
        /// </summary>
        Direction Direction => PositionsAggregate.OrderDirection;

        void UpdateItem(IPositionsAggregatePO newItem);
    }
}
