/*
 * Declares the read-only state of a signal bound to a market: identifiers, hit-rate counts,
 * trigger, stop and take-profit levels, timing, status, and a long set of statistics. Some values
 * are raw decimals and some are IFormattedDecimal values for display. The interface also carries a
 * market subscription wrapper parameterised by IMarket, PriceChange and SmartSignalPriceChange,
 * and it implements INotifyPropertyChanged so bound views can follow changes. UpdateState is the
 * only mutator declared here; every property has only a getter, so state changes go through a
 * non-null SmartSignalChange.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ISmartSignal : ISubscriptionWrapper<IMarket, PriceChange, SmartSignalPriceChange>, INotifyPropertyChanged
    {
        /// <summary>
        /// Allows to elaborate the Raw Parameter send from Server e.g. SignalId
        /// </summary>
        IMarket MarketToDisplay { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        
        int SignalId { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// The hit rate comes as two separate ints, so any ratio or percentage is left to the
        /// caller to compute.
        /// </summary>
        int HitRatePositive { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int HitRateFrom { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// This is nullable, unlike StartDateTime and ExpirationDateTime, so a signal can exist
        /// without a trigger time.
        /// </summary>
        DateTime? TriggeredDateTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// Each entry carries its own id, name and favourite state; because the type is IList, the
        /// interface itself does not stop callers from changing the list.
        /// </summary>
        IList<ISignalMarketInfo> AvailableMarkets { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int? Rank { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// TriggerPrice and StopPrice are raw nullable decimals; FormattedTriggerPrice and
        /// FormattedStopPrice further down carry their display forms.
        /// </summary>
        decimal? TriggerPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? StopPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        DateTime ExpirationDateTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? PipReturn { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int StudyId { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        DateTime StartDateTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// The statistics come in pairs of a value and a Pct counterpart; the HvC, LvC, CvC, CvH
        /// and CvL pairs are never null.
        /// </summary>
        decimal HvC { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal HvCPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal LvC { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal LvCPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal CvC { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal CvCPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// CvCPctPrevious is the only statistic that also has a previous-value counterpart.
        /// </summary>
        decimal CvCPctPrevious { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal CvH { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal CvHPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal CvL { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal CvLPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// Unlike the statistics above, the HvH and LvL pairs are nullable, so either may be absent
        /// for a signal.
        /// </summary>
        decimal? HvH { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? HvHPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? LvL { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? LvLPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? TakeProfitLevel { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// The status is never null, while StatusReasonId below is nullable, so a status can come
        /// without a reason.
        /// </summary>
        SignalStatus StatusId { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        DateTime TradeCutOffTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        SignalStatusReason? StatusReasonId { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal Close { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int? OverHowManyBars { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// These threshold, bound, move and new-high or new-low values are all nullable, so each
        /// may be missing for a given signal.
        /// </summary>
        decimal? Threshold { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? ThresholdPct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? LowerBound { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? UpperBound { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? Move { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? MovePct { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? NewLowOfMoreThan { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        decimal? NewHighOfMoreThan { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        bool Hot { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int SessionDuration { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int Observations { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        DateTime ObservationsOldestDateTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        DateTime ObservationsNewestDateTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        DateTime TransitionTime { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int TradeBeyond { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        int CloseBeyond { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        /// <summary>
        /// TriggerDistance is a raw decimal, while Distance is a formatted value that comes with
        /// DistanceSide, which reports the side separately from the distance.
        /// </summary>
        decimal TriggerDistance { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        IFormattedDecimal Distance { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        IFormattedDecimal CurrentPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        IFormattedDecimal FormattedTakeProfitLevel { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        IFormattedDecimal FormattedStopPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        IFormattedDecimal FormattedTriggerPrice { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        DistanceSide DistanceSide { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Since all properties are read-only, this is the only member declared here through which
        /// the signal's state can change, and the change must not be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateState([JetBrains.Annotations.NotNull] SmartSignalChange change);
    }
}
