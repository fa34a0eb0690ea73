/*
 * Wraps transaction results as page items, each pairing a result with a Guid built from its
 * numeric order id by AssociatedOrder.ToGuid. The constructor materializes the items into a list
 * once, so later reads of Items never re-run the projection, and a null source throws there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenvaRex.Mobile.Core.DataRepository.AssociatedPosition
{
    /// <summary>
    /// A page of stop/limit entries, each keyed by the Guid of its order.
    /// </summary>
    public interface IPositionsPageable<TPosition> where TPosition : FenvaRex.Domain.Models.Interfaces.Base.ITransactionResultBase
    {
        IEnumerable<PositionsPageItem<TPosition>> Items { get; }
    }

    public class PositionsPageable<TPosition> : IPositionsPageable<TPosition> where TPosition : FenvaRex.Domain.Models.Interfaces.Base.ITransactionResultBase
    {
        public PositionsPageable(IEnumerable<TPosition> positions)
        {
            Items = positions.Select(position => new PositionsPageItem<TPosition>(position)).ToList();
        }

        public IEnumerable<PositionsPageItem<TPosition>> Items { get; }
    }

    public class PositionsPageItem<TPosition> where TPosition : FenvaRex.Domain.Models.Interfaces.Base.ITransactionResultBase
    {
        public PositionsPageItem(TPosition position)
        {
            Position = position;
        }

        public TPosition Position { get; }

        /// <summary>
        /// Recomputed on each read; AssociatedOrder.ToOrderId turns it back into the order id.
        /// </summary>
        public Guid OrderId => AssociatedOrder.ToGuid(Position.OrderId);
    }
}
