using System.Collections.Generic;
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

        void UpdateItem(IPositionsAggregatePO newItem);
    }
}
