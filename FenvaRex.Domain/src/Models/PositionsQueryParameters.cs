using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Selects the open positions of one market held in one direction.
    /// </summary>
    public class PositionsQueryParameters
    {
        public PositionsQueryParameters(int marketId, Direction direction)
        {
            MarketId = marketId;
            Direction = direction;
        }

        public int MarketId { get; }

        public Direction Direction { get; }
    }
}
