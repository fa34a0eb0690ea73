/*
 * Holds a market signal's figures and status, and passes its market's price changes on to its own
 * listeners. A handler added to the inherited ValueChanged hooks the signal to MarketToDisplay's
 * changes through the base class. Each change then runs InvokeBaseChange, which forwards LastValue
 * without reading the price. Status, reason, distance and current price change through
 * UpdateState, which then raises PropertyChanged once. The remaining figures are plain settable
 * properties that raise no notification.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Signals
{
    /// <summary>
    /// Smart signal whose state is assigned only through UpdateState; price changes from the market
    /// are passed on without being read.
    /// </summary>
    internal class SmartSignal : SubscriptionWrapper<IMarket, PriceChange, SmartSignalPriceChange>, ISmartSignal
    {
        /// <summary>
        /// A plain event: attaching a handler does not hook the signal to its market. Only handlers
        /// on the inherited ValueChanged do that.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The market's SubscriptionManager is read before the body runs, so a null marketToDisplay
        /// throws a NullReferenceException here.
        /// </summary>
        public SmartSignal(IMarket marketToDisplay, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(marketToDisplay.SubscriptionManager, taskFactory, subscriptionDelay)
        {
            MarketToDisplay = marketToDisplay;
        }

        /// <summary>
        /// The base ValueChanged accessors hook InvokeBaseChange to this market and later unhook
        /// it. Because MarketToDisplay is get-only and set once in the constructor, both calls
        /// reach the same object.
        /// </summary>
        protected override IMarket Entity => MarketToDisplay;

        public DistanceSide DistanceSide { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The internal setter lets other code in the assembly change the status directly. Doing so
        /// raises no PropertyChanged, since only UpdateState raises it.
        /// </summary>
        public Domain.Enums.SignalStatus StatusId { [MethodImpl(MethodImplOptions.NoInlining)] internal set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Domain.Enums.SignalStatusReason? StatusReasonId { [MethodImpl(MethodImplOptions.NoInlining)] internal set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Assigned only in UpdateState, from the change's Distance.
        /// </summary>
        public IFormattedDecimal Distance { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal CurrentPrice { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateState(SmartSignalChange change)
        {
            // The four values are assigned before PropertyChanged is raised, so a handler reading
            // them sees the new state.
            StatusId = change.NewState;
            StatusReasonId = change.Reason;
            Distance = change.Distance;
            CurrentPrice = change.CurrentPrice;

            // A single notification is raised under the change's property name, even though up to
            // four properties were changed above.
            OnPropertyChanged(change.PropertyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InvokeBaseChange(object sender, PriceChange e)
        {
            // LastValue is never assigned in this class, so every price change sends listeners the
            // default value of SmartSignalPriceChange.
            InvokeWrappedValueChange();
        }

        /// <summary>
        /// UpdateState passes change.PropertyName explicitly, so CallerMemberName applies only to
        /// calls made with no argument. By the usual data-binding convention, a null or empty name
        /// means every property changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional reads the delegate once. A handler removed on another thread
            // therefore cannot leave a null between the check and the call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Unsubscribe()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmptyHandler(object sender, SmartSignalPriceChange e)
        {

        }
    
        /// <summary>
        /// These auto-properties only store what is assigned. Setting them raises no
        /// PropertyChanged and does not affect LastValue or what ValueChanged listeners receive.
        /// </summary>
        public IList<ISignalMarketInfo> AvailableMarkets { get; set; }
        public decimal Close { get; set; }
        public int CloseBeyond { get; set; }
        public decimal CvC { get; set; }
        public decimal CvCPct { get; set; }
        public decimal CvCPctPrevious { get; set; }
        public decimal CvH { get; set; }
        public decimal CvHPct { get; set; }
        public decimal CvL { get; set; }
        public decimal CvLPct { get; set; }
        public Domain.Enums.Direction Direction { get; set; }
        public DateTime ExpirationDateTime { get; set; }
        public IFormattedDecimal FormattedStopPrice { get; set; }
        public IFormattedDecimal FormattedTakeProfitLevel { get; set; }
        public IFormattedDecimal FormattedTriggerPrice { get; set; }
        public int HitRateFrom { get; set; }
        public int HitRatePositive { get; set; }
        public bool Hot { get; set; }
        public decimal HvC { get; set; }
        public decimal HvCPct { get; set; }
        public decimal? HvH { get; set; }
        public decimal? HvHPct { get; set; }
        public decimal? LowerBound { get; set; }
        public decimal LvC { get; set; }
        public decimal LvCPct { get; set; }
        public decimal? LvL { get; set; }
        public decimal? LvLPct { get; set; }
        /// <summary>
        /// Get-only and assigned once in the constructor. Entity therefore returns the same market
        /// for the signal's whole life.
        /// </summary>
        public IMarket MarketToDisplay { get; }
        public decimal? Move { get; set; }
        public decimal? MovePct { get; set; }
        public decimal? NewHighOfMoreThan { get; set; }
        public decimal? NewLowOfMoreThan { get; set; }
        public int Observations { get; set; }
        public DateTime ObservationsNewestDateTime { get; set; }
        public DateTime ObservationsOldestDateTime { get; set; }
        public int? OverHowManyBars { get; set; }
        public decimal? PipReturn { get; set; }
        public int? Rank { get; set; }
        public int SessionDuration { get; set; }
        public int SignalId { get; set; }
        public DateTime StartDateTime { get; set; }
        public decimal? StopPrice { get; set; }
        public int StudyId { get; set; }
        public decimal? TakeProfitLevel { get; set; }
        public decimal? Threshold { get; set; }
        public decimal? ThresholdPct { get; set; }
        public int TradeBeyond { get; set; }
        public DateTime TradeCutOffTime { get; set; }
        public DateTime TransitionTime { get; set; }
        public decimal TriggerDistance { get; set; }
        public decimal? TriggerPrice { get; set; }
        public DateTime? TriggeredDateTime { get; set; }
        public decimal? UpperBound { get; set; }
    }
}
