/*
 * Presents one smart trading signal to a list cell. It exposes the underlying ISmartSignal and its
 * market, direction and status, prices as IFormattedDecimal values, display-ready FormattedText,
 * state values that pick the cell's look, and the commands and interactions a view binds to. It
 * extends IPOBase and ISubscriber. Expansion is read-only through IsExpanded and is changed
 * through SetCollapsed and ToggleExpanded. The raw decimal members near the end serve sorting,
 * while display reads the formatted members.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.SmartSignals;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.SmartSignals;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces
{
    public interface ISmartSignalPO : IPOBase, ISubscriber
    {
        IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        SignalStatus Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Nullable, so consumers must handle a status that carries no reason.
        /// </summary>
        SignalStatusReason? SignalStatusReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        SmartSignalState SmartSignalState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Prices come as IFormattedDecimal rather than plain decimals, so display and the decimal
        /// sort keys below read different members.
        /// </summary>
        IFormattedDecimal TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IFormattedDecimal PipReturn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IFormattedDecimal StopLoss
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IFormattedDecimal TakeProfit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IFormattedDecimal CurrentPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        TransactionGeneralType TransactionGeneralType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The command takes an ISmartSignalPO argument, so one command can serve every cell, with
        /// each cell passing its own item.
        /// </summary>
        IMvxCommand<ISmartSignalPO> OpenMoreMenuCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        FormattedText FormattedSignalTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        FormattedText FormattedEntryPriceAndDistance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        FormattedText FormattedWinRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        FormattedText FormattedRemainingTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Pip return has two forms: PipReturn as an IFormattedDecimal and this one as
        /// FormattedText.
        /// </summary>
        FormattedText FormattedPipReturn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The only property here with a setter, so a caller outside the object can change it.
        /// </summary>
        bool ShouldPreventUnsubscribe
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        bool IsExpanded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsLive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Both percentages are plain ints, and nothing here bounds them to 0–100.
        /// </summary>
        int WinRatePercentage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        int TimeframeBarFillPercentage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        SmartSignalDirectionState SmartSignalDirectionState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        SmartSignalTimeframeBarState SmartSignalTimeframeBarState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        SmartSignalCellMode SmartSignalCellMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The domain model behind the presented members, for callers that need data not exposed
        /// here.
        /// </summary>
        ISmartSignal SmartSignal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The signal's scheme, which names its menu's title.
        /// </summary>
        string SchemeName { get; }

        /// <summary>
        /// The sort keys of the signals list: when the signal was made, how often its kind hit (percent), its
        /// reward per unit of risk, and its distances from the entry to the take-profit and to the stop.
        /// </summary>
        DateTime CreatedOn { get; }

        decimal ProbabilityPercentageValue { get; }

        decimal RiskRewardRatioValue { get; }

        decimal ProfitMarginValue { get; }

        decimal RiskMarginValue { get; }

        /// <summary>
        /// These two methods are the interface's only way to change IsExpanded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCollapsed();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ToggleExpanded();

        /// <summary>
        /// Takes and returns nothing, so time-based values change only when a caller invokes it;
        /// the interface runs no timer of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshTime();

        /// <summary>
        /// These three ICiInteraction values are objects the bound view attaches to, one for each
        /// of the named cell actions.
        /// </summary>
        Common.ICiInteraction ExpandCellInteraction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        Common.ICiInteraction HideOptionsInteraction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        Common.ICiInteraction ReSetupSwipeMenuInteraction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// An async MvvmCross command that takes no parameter, unlike OpenMoreMenuCommand, which
        /// receives the cell's PO.
        /// </summary>
        IMvxAsyncCommand NavigateToTradeFromSignalCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
