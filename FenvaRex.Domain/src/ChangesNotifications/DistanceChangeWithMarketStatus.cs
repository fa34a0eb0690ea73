/*
 * Adds a market status summary to the distance change, so one event carries the distance data and
 * the market status together; the summary keeps its type's default until set.
 */
namespace FenvaRex.Domain.ChangesNotifications
{
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Enums;

    public class DistanceChangeWithMarketStatus : DistanceChange
    {
        private MarketStatusSummary _marketStatusSummary;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistanceChangeWithMarketStatus() { }
        
        public MarketStatusSummary MarketStatusSummary
        {
            get => this._marketStatusSummary;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._marketStatusSummary = value;
        }
    }
    
}
