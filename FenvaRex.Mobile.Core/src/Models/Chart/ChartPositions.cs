using System.Collections.Generic;
using FenvaRex.Domain.Models;

namespace FenvaRex.Mobile.Core.Models.Chart
{
    /// <summary>
    /// Positions of one market closed together from the chart.
    /// </summary>
    public class ChartPositions
    {
        public ChartPositions(IList<ChartPosition> positions, Market market)
        {
            Positions = positions;
            Market = market;
        }

        public IList<ChartPosition> Positions { get; }
        public Market Market { get; }
    }
}
