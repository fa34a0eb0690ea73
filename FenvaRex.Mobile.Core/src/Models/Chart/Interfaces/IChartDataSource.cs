using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models;

namespace FenvaRex.Mobile.Core.Models.Chart.Interfaces
{
    /// <summary>
    /// A screen that tells its chart which orders and positions to draw.
    /// </summary>
    public interface IChartDataSource
    {
        IList<IChartOrder> GetChartOrders();

        IList<IChartPosition> GetChartPositions(Func<PositionId, Money?> pnlProvider);

        int GetMarketPrecision();
    }
}
