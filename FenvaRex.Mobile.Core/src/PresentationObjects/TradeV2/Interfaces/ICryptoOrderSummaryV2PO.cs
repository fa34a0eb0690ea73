/*
 * Shows a crypto order's estimated value, fees and total, each as a value string with its own
 * label. UpdateValue refreshes them from an ICryptoOrderSummaryV2, and a refreshing flag marks
 * recalculation in progress.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ICryptoOrderSummaryV2PO : IOrderSummaryV2PO
    {
        /// <summary>
        /// All six value and label strings are read-only. Only IsOrderSummaryRefreshing and
        /// FormattedTotalFunds can be set from outside.
        /// </summary>
        string EstimatedValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string EstimatedValueLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string FeesValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string FeesValueLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string TotalValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string TotalValueLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Set while a new summary is being calculated for the order.
        /// </summary>
        bool IsOrderSummaryRefreshing { get; set; }

        /// <summary>
        /// The funds (units) the order can trade, as shown.
        /// </summary>
        string FormattedTotalFunds { get; set; }

        /// <summary>
        /// decimalPlaces defaults to 0 when omitted, so callers needing another precision must pass
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateValue(ICryptoOrderSummaryV2 orderSummary, int decimalPlaces = 0);
    }
}
