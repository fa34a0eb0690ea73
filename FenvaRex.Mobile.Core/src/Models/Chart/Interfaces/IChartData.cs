using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Models.Chart.Interfaces
{
    /// <summary>
    /// What a chart shows for its market: the orders and positions and the price precision.
    /// </summary>
    public interface IChartData
    {
        IList<IChartOrder> Orders { get; }
        IList<IChartPosition> Positions { get; }
        int PricePrecision { get; }
    }
}
