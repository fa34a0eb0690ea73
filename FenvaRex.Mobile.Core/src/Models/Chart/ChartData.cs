/*
 * Holds what a chart draws for one market: its orders, positions and price precision, fixed at
 * construction. Empty is one shared instance with read-only empty lists and precision 0, for when
 * there is nothing to draw.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Chart
{
    public class ChartData : IChartData
    {
        public static readonly IList<IChartOrder> EmptyOrders = new List<IChartOrder>().AsReadOnly();

        public static readonly IChartData Empty = new ChartData(EmptyOrders, new List<IChartPosition>().AsReadOnly(), 0);

        public ChartData(IList<IChartOrder> orders, IList<IChartPosition> positions, int pricePrecision)
        {
            Orders = orders;
            Positions = positions;
            PricePrecision = pricePrecision;
        }

        public IList<IChartOrder> Orders { get; }
        public IList<IChartPosition> Positions { get; }
        public int PricePrecision { get; }
    }
}
