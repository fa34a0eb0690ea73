using System.Linq;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// The V2 summary read from the domain aggregate: its market and direction, and the calculator
    /// that values the held quantity at the market's price.
    /// </summary>
    public abstract partial class PositionDetailsV2SummaryPO
    {
        protected PositionDetailsV2SummaryPO(IPositionsAggregate positionsAggregate, ITotalValueCalculator totalValueCalculator)
            : base(positionsAggregate, false)
        {
            _totalValueCalculator = totalValueCalculator;
            _market = positionsAggregate.Market;
            _direction = positionsAggregate.OrderDirection;
            CalculateTotalValue();
        }

        /// <summary>
        /// The id of the aggregate's first trade.
        /// </summary>
        protected long Id => PositionsAggregate.Positions.First().OrderId;
    }
}
