using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.SmartSignals;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.SmartSignals;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.SmartSignals
{
    /// <summary>
    /// One signal card of this version's smart signal (SmartSignalPO formats another version's signal, which carries
    /// win rates, timeframes and trimmed prices this one lacks): the signal's own values, direction and expansion.
    /// Its trade command opens the trade ticket on the signal; its title, entry and distance, remaining time and timeframe bar
    /// come from the signal (the time ones move on with RefreshTime); its menu command opens the signal's menu.
    /// </summary>
    public class SmartSignalCardPO : SubscriptionPOBase, ISmartSignalPO
    {
        private bool _isExpanded;
        private bool _isLive;
        private FormattedText _formattedEntryPriceAndDistance;
        private FormattedText _formattedRemainingTime;
        private int _timeframeBarFillPercentage;

        public SmartSignalCardPO(ISmartSignal smartSignal, IMarket market, INavigateToTradeFromSignalAction navigateToTradeFromSignalAction,
                                 IOpenSmartSignalMenuAction openSmartSignalMenuAction)
        {
            NavigateToTradeFromSignalCommand = new MvxAsyncCommand(() => navigateToTradeFromSignalAction.ExecuteGuarded(this));
            OpenMoreMenuCommand = new MvxAsyncCommand<ISmartSignalPO>(signal => openSmartSignalMenuAction.ExecuteGuarded(signal ?? this));
            SmartSignal = smartSignal;
            Market = market;
            SmartSignalDirectionState = smartSignal.Direction == Direction.Sell ? SmartSignalDirectionState.Sell : SmartSignalDirectionState.Buy;
            FormattedSignalTitle = new FormattedText($"{market?.Name} {LocalizationProvider[smartSignal.Direction.ToString()]}", LabelStyle.Default);
            WinRatePercentage = (int)ProbabilityPercentageValue;
            AssignStatusAndDistance();
            RefreshTime();
        }

        public ISmartSignal SmartSignal { get; }
        public IMarket Market { get; }
        public Direction Direction => SmartSignal.Direction;
        public SignalStatus Status => SmartSignal.StatusId;
        public SignalStatusReason? SignalStatusReason => SmartSignal.StatusReasonId;
        public IFormattedDecimal TriggerPrice => SmartSignal.FormattedTriggerPrice;
        public IFormattedDecimal StopLoss => SmartSignal.FormattedStopPrice;
        public IFormattedDecimal TakeProfit => SmartSignal.FormattedTakeProfitLevel;
        public IFormattedDecimal CurrentPrice => SmartSignal.CurrentPrice;
        public SmartSignalDirectionState SmartSignalDirectionState { get; }
        public bool IsExpanded { get => _isExpanded; private set => SetProperty(ref _isExpanded, value); }
        public bool ShouldPreventUnsubscribe { get; set; }
        public ICiInteraction ExpandCellInteraction { get; } = new CiInteraction();
        public ICiInteraction HideOptionsInteraction { get; } = new CiInteraction();
        public ICiInteraction ReSetupSwipeMenuInteraction { get; } = new CiInteraction();

        public IFormattedDecimal PipReturn { get; }
        public SmartSignalState SmartSignalState { get; }
        public TransactionGeneralType TransactionGeneralType { get; }
        public IMvxCommand<ISmartSignalPO> OpenMoreMenuCommand { get; }
        public IMvxAsyncCommand NavigateToTradeFromSignalCommand { get; }
        public string SchemeName => SmartSignal.StudyId.ToString();
        public DateTime CreatedOn => SmartSignal.StartDateTime;
        public decimal ProbabilityPercentageValue => SmartSignal.HitRateFrom == 0 ? 0 : SmartSignal.HitRatePositive * 100m / SmartSignal.HitRateFrom;
        public decimal ProfitMarginValue => Math.Abs((SmartSignal.TakeProfitLevel ?? 0) - (SmartSignal.TriggerPrice ?? 0));
        public decimal RiskMarginValue => Math.Abs((SmartSignal.TriggerPrice ?? 0) - (SmartSignal.StopPrice ?? 0));
        public decimal RiskRewardRatioValue => RiskMarginValue == 0 ? 0 : ProfitMarginValue / RiskMarginValue;

        /// <summary>
        /// The instrument the signal menu opens the chart on: its symbol is the market the card shows.
        /// </summary>
        public SignalInstrument Instrument => new(Market);

        public record SignalInstrument(IMarket SymbolId);
        public FormattedText FormattedSignalTitle { get; }
        public FormattedText FormattedEntryPriceAndDistance { get => _formattedEntryPriceAndDistance; private set => SetProperty(ref _formattedEntryPriceAndDistance, value); }
        public FormattedText FormattedWinRate { get; }
        public FormattedText FormattedRemainingTime { get => _formattedRemainingTime; private set => SetProperty(ref _formattedRemainingTime, value); }
        public FormattedText FormattedPipReturn { get; }
        /// <summary>
        /// A triggered signal is live: its trade runs.
        /// </summary>
        public bool IsLive { get => _isLive; private set => SetProperty(ref _isLive, value); }
        public int WinRatePercentage { get; }
        public int TimeframeBarFillPercentage { get => _timeframeBarFillPercentage; private set => SetProperty(ref _timeframeBarFillPercentage, value); }
        public SmartSignalTimeframeBarState SmartSignalTimeframeBarState { get; }
        public SmartSignalCellMode SmartSignalCellMode { get; }

        public void SetCollapsed() => IsExpanded = false;

        public void ToggleExpanded() => IsExpanded = !IsExpanded;

        /// <summary>
        /// The time left to the signal's expiry, and the share of its time from start to expiry gone by.
        /// </summary>
        public void RefreshTime()
        {
            var now = DateTime.UtcNow;
            var left = SmartSignal.ExpirationDateTime - now;
            left = left < TimeSpan.Zero ? TimeSpan.Zero : left;
            FormattedRemainingTime = new FormattedText($"{left.Days}d {left.Hours}h {left.Minutes}m", LabelStyle.Default);
            var span = (SmartSignal.ExpirationDateTime - SmartSignal.StartDateTime).TotalMilliseconds;
            TimeframeBarFillPercentage = span <= 0 ? 100 : (int)Math.Clamp((now - SmartSignal.StartDateTime).TotalMilliseconds * 100 / span, 0, 100);
        }

        /// <summary>
        /// Whether the signal is live, and its entry price with the current price's distance from it once the signal has one.
        /// </summary>
        private void AssignStatusAndDistance()
        {
            IsLive = SmartSignal.StatusId == SignalStatus.Triggered;
            var entry = SmartSignal.FormattedTriggerPrice?.FormattedValue;
            FormattedEntryPriceAndDistance = new FormattedText(SmartSignal.Distance == null ? entry : $"{entry} ({SmartSignal.Distance.FormattedValue})", LabelStyle.Default);
        }

        /// <summary>
        /// The card follows its signal's changes while subscribed, unless ShouldPreventUnsubscribe keeps it attached.
        /// </summary>
        protected override void Subscribe() => SmartSignal.PropertyChanged += SmartSignalOnPropertyChanged;

        protected override void Unsubscribe()
        {
            if (!ShouldPreventUnsubscribe)
                SmartSignal.PropertyChanged -= SmartSignalOnPropertyChanged;
        }

        private void SmartSignalOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AssignStatusAndDistance();
            RaisePropertyChanged(e.PropertyName);
        }
    }
}
