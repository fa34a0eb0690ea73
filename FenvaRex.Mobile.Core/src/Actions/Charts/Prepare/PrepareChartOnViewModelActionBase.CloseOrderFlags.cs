/*
 * Four static helpers build close-order flags for the lower and upper sides of a position, each in
 * a plain and an NFA form. All four pass the amount and pending orders unchanged to the same
 * ChartOrderFlags constructor, so for equal inputs they build equal flags and differ only in which
 * one a caller picks.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare
{
    public abstract partial class PrepareChartOnViewModelActionBase<T>
    {
        /// <summary>
        /// The close-order flags below and above a position (for NFA users too): the position amount and
        /// its pending orders.
        /// </summary>
        protected static ChartOrderFlags GetCloseLowerOrderFlags(decimal amount, IEnumerable<IChartOrder> pendingOrders) =>
            new ChartOrderFlags(amount, pendingOrders);

        protected static ChartOrderFlags GetCloseUpperOrderFlags(decimal amount, IEnumerable<IChartOrder> pendingOrders) =>
            new ChartOrderFlags(amount, pendingOrders);

        /// <summary>
        /// Same construction as GetCloseLowerOrderFlags; the caller chooses between the two.
        /// </summary>
        protected static ChartOrderFlags GetCloseLowerOrderNfaFlags(decimal amount, IEnumerable<IChartOrder> pendingOrders) =>
            new ChartOrderFlags(amount, pendingOrders);

        protected static ChartOrderFlags GetCloseUpperOrderNfaFlags(decimal amount, IEnumerable<IChartOrder> pendingOrders) =>
            new ChartOrderFlags(amount, pendingOrders);
    }
}
