using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Chart
{
    /// <summary>
    /// One side's close-order flags of a chart position: the position amount and the pending orders
    /// they were made from.
    /// </summary>
    public class ChartOrderFlags
    {
        public ChartOrderFlags(decimal amount, IEnumerable<IChartOrder> pendingOrders)
        {
            Amount = amount;
            PendingOrders = pendingOrders.ToList();
        }

        public decimal Amount { get; }

        public IReadOnlyList<IChartOrder> PendingOrders { get; }

        public ChartOrderFlags Copy() => new ChartOrderFlags(Amount, PendingOrders);
    }
}
