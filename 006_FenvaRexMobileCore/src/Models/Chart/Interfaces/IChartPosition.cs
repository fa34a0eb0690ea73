using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;

namespace FenvaRex.Mobile.Core.Models.Chart.Interfaces
{
    /// <summary>
    /// A position as the chart draws it, with its P&amp;L and whether it may be closed from the chart.
    /// </summary>
    public interface IChartPosition
    {
        PositionId Id { get; }
        int MarketId { get; }
        Direction Direction { get; }
        decimal Quantity { get; }
        decimal OpenPrice { get; }
        Money? ProfitAndLoss { get; }
        bool CloseEnabled { get; set; }
    }
}
