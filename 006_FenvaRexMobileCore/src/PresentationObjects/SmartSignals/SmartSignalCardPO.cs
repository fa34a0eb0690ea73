using System.ComponentModel;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.SmartSignals;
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
    /// Its trade command opens the trade ticket on the signal; the formatted texts and the timeframe bar stay unset; its menu
    /// command opens the signal's menu.
    /// </summary>
    public class SmartSignalCardPO : SubscriptionPOBase, ISmartSignalPO
    {
        private bool _isExpanded;

        public SmartSignalCardPO(ISmartSignal smartSignal, IMarket market, INavigateToTradeFromSignalAction navigateToTradeFromSignalAction,
                                 IOpenSmartSignalMenuAction openSmartSignalMenuAction)
        {
            NavigateToTradeFromSignalCommand = new MvxAsyncCommand(() => navigateToTradeFromSignalAction.ExecuteGuarded(this));
            OpenMoreMenuCommand = new MvxAsyncCommand<ISmartSignalPO>(signal => openSmartSignalMenuAction.ExecuteGuarded(signal ?? this));
            SmartSignal = smartSignal;
            Market = market;
            SmartSignalDirectionState = smartSignal.Direction == Direction.Sell ? SmartSignalDirectionState.Sell : SmartSignalDirectionState.Buy;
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
        public FormattedText FormattedEntryPriceAndDistance { get; }
        public FormattedText FormattedWinRate { get; }
        public FormattedText FormattedRemainingTime { get; }
        public FormattedText FormattedPipReturn { get; }
        public bool IsLive { get; }
        public int WinRatePercentage { get; }
        public int TimeframeBarFillPercentage { get; }
        public SmartSignalTimeframeBarState SmartSignalTimeframeBarState { get; }
        public SmartSignalCellMode SmartSignalCellMode { get; }

        public void SetCollapsed() => IsExpanded = false;

        public void ToggleExpanded() => IsExpanded = !IsExpanded;

        public void RefreshTime()
        {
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

        private void SmartSignalOnPropertyChanged(object sender, PropertyChangedEventArgs e) => RaisePropertyChanged(e.PropertyName);
    }
}
