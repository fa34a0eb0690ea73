/*
 * Presents one smart signal as a list cell and turns its prices, return, win rate and timing into
 * formatted texts and visual states for binding. Initialize picks the live or non-live set of
 * values once, fills them and then builds the cell's commands. After Subscribe, each property
 * change on the signal runs SmartSignalOnPropertyChanged, which rebuilds only the values tied to
 * that property. Every derived value goes through a setter that calls SetProperty, so bound views
 * hear of a value only when it changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Contracts.DataProviders;
using FenvaRex.Mobile.Core.Data.ResourceService.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.SmartSignals;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.SmartSignals;
using FenvaRex.Mobile.Core.HostedServices.Interfaces;
using FenvaRex.Mobile.Core.Managers.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.SmartSignals
{
    /// <summary>
    /// Presentation object for one smart signal cell. It listens to the signal's property changes
    /// and rebuilds the formatted texts and visual states that depend on the changed property.
    /// </summary>
    public class SmartSignalPO : SubscriptionPOBase, ISmartSignalPO
    {
        #region Private properties
        /// <summary>
        /// Runs when the navigate command executes, and it receives this cell as its argument.
        /// </summary>
        private readonly INavigateToTradeFromSignalAction _navigateToTradeFromSignalAction;
        /// <summary>
        /// Runs from OnOpenMoreMenu with this cell as its argument.
        /// </summary>
        private readonly IOpenSmartSignalMenuAction _openSmartSignalMenuAction;
        private readonly Direction _entryDirection;
        private readonly IFormattedDecimal _entryPrice;
        private readonly IFormattedDecimal _distancePrice;
        /// <summary>
        /// The five FormattedText fields back the bindable texts, and only the Assign methods below
        /// write them.
        /// </summary>
        private FormattedText _formattedSignalTitle;
        private FormattedText _formattedEntryPriceAndDistance;
        private FormattedText _formattedWinRate;
        private FormattedText _formattedRemainingTime;
        private FormattedText _formattedPipReturn;
        private int _winRatePercentage;
        private int _timeframeBarFillPercentage;
        private SmartSignalDirectionState _smartSignalDirectionState;
        private SmartSignalTimeframeBarState _smartSignalTimeframeBarState;
        private bool _isExpanded;
        /// <summary>
        /// Read by Unsubscribe and written through ShouldPreventUnsubscribe, with no change
        /// notification.
        /// </summary>
        private bool _shouldPreventUnsubscribe;
        private readonly ISmartSignal _smartSignal;
        private IMvxAsyncCommand _navigateToTradeFromSignalCommand;
        private readonly TransactionGeneralType _transactionGeneralType;
        private readonly ICiInteraction _expandCellInteraction;
        private readonly ICiInteraction _hideOptionsInteraction;
        /// <summary>
        /// Published each time the more menu is opened, just before the menu action runs.
        /// </summary>
        private readonly ICiInteraction _openMoreMenuInteraction;
        private MvvmCross.Commands.IMvxCommand<ISmartSignalPO> _openMoreMenuCommand;
        #endregion Private properties

        #region Public Properties
        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public SignalStatusReason? SignalStatusReason { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public SignalStatus Status { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal TriggerPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal PipReturn { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal StopLoss { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal TakeProfit { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal CurrentPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The getter is public, but only this class can set the value. The setter calls
        /// SetProperty, so reassigning an equal value raises no notification.
        /// </summary>
        public FormattedText FormattedSignalTitle { get => _formattedSignalTitle; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _formattedSignalTitle, value); }

        public FormattedText FormattedEntryPriceAndDistance { get => _formattedEntryPriceAndDistance; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _formattedEntryPriceAndDistance, value); }

        public FormattedText FormattedWinRate { get => _formattedWinRate; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _formattedWinRate, value); }

        public FormattedText FormattedRemainingTime { get => _formattedRemainingTime; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _formattedRemainingTime, value); }

        public FormattedText FormattedPipReturn { get => _formattedPipReturn; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _formattedPipReturn, value); }

        public SmartSignalCellMode SmartSignalCellMode { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public SmartSignalState SmartSignalState { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// This field is set both in the live and the non-live case, and again whenever WinRate
        /// changes.
        /// </summary>
        public int WinRatePercentage { get => _winRatePercentage; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _winRatePercentage, value); }

        public int TimeframeBarFillPercentage { get => _timeframeBarFillPercentage; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _timeframeBarFillPercentage, value); }

        public SmartSignalDirectionState SmartSignalDirectionState { get => _smartSignalDirectionState; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _smartSignalDirectionState, value); }

        public SmartSignalTimeframeBarState SmartSignalTimeframeBarState { get => _smartSignalTimeframeBarState; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _smartSignalTimeframeBarState, value); }

        /// <summary>
        /// Changed only by SetCollapsed and ToggleExpanded.
        /// </summary>
        public bool IsExpanded { get => _isExpanded; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _isExpanded, value); }

        /// <summary>
        /// Write-only flag read by Unsubscribe. While it is true, the cell stays attached to the
        /// signal's PropertyChanged event even when the base class asks it to unsubscribe.
        /// </summary>
        public bool ShouldPreventUnsubscribe
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _shouldPreventUnsubscribe;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _shouldPreventUnsubscribe = value;
            }
        }

        public ISmartSignal SmartSignal { [MethodImpl(MethodImplOptions.NoInlining)] get => _smartSignal; }

        public IMvxAsyncCommand NavigateToTradeFromSignalCommand { get => _navigateToTradeFromSignalCommand; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _navigateToTradeFromSignalCommand, value); }
        public TransactionGeneralType TransactionGeneralType { [MethodImpl(MethodImplOptions.NoInlining)] get => _transactionGeneralType; }

        public ICiInteraction ExpandCellInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get => _expandCellInteraction; }
        public ICiInteraction HideOptionsInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get => _hideOptionsInteraction; }
        public ICiInteraction ReSetupSwipeMenuInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IMvxCommand<ISmartSignalPO> OpenMoreMenuCommand { get => _openMoreMenuCommand; [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref _openMoreMenuCommand, value); }

        /// <summary>
        /// Assigned only in Initialize. The change handler has no case for Status, so a later
        /// status change does not switch the cell between the live and non-live layouts.
        /// </summary>
        public bool IsLive { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }
        /// <summary>
        /// Set to General by the entry-only line. The entry-and-distance line sets it to NoChanges,
        /// Positive, Negative or, when there is no entry data, the enum default.
        /// </summary>
        private SmartSignalDistanceState SmartSignalDistanceState { [MethodImpl(MethodImplOptions.NoInlining)] get; set; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// When the cell is already collapsed, SetProperty sees no change and raises no
        /// notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCollapsed()
        {
            IsExpanded = false;
        }

        /// <summary>
        /// Each call flips the flag and raises one notification, so two calls in a row end in the
        /// starting state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleExpanded()
        {
            IsExpanded = !IsExpanded;
        }

        /// <summary>
        /// Rebuilds only the two time-dependent texts, the title and the remaining time. Every
        /// other value stays as it was last assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshTime()
        {
            AssignSignalTitle();
            AssignRemainingTime();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Attaches the change handler to the signal, so each change that the handler lists updates
        /// this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Subscribe()
        {
            // Added with +=, so a second Subscribe without an Unsubscribe in between would attach
            // the handler twice, and each change would then be handled twice.
            SmartSignal.PropertyChanged += SmartSignalOnPropertyChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Unsubscribe()
        {
            // Returning early leaves the handler attached. A later Unsubscribe after the flag is
            // cleared still detaches it.
            if (_shouldPreventUnsubscribe)
            {
                return;
            }

            SmartSignal.PropertyChanged -= SmartSignalOnPropertyChanged;
        }

        /// <summary>
        /// Live is decided once here, from whether the status is Running. Live cells get return,
        /// direction, timeframe bar, title, remaining time and win rate. Other cells get only the
        /// entry price and distance line. Commands are assigned in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            // Status here is read from the signal itself.
            IsLive = SmartSignal.Status == SignalStatus.Running;

            // Both of these calls run whether or not the cell is live.
            AssignPipReturn();
            AssignWinRatePercentage();

            if (IsLive)
            {
                AssignFormattedPipReturn();
                AssignSmartSignalDirectionState();
                AssignTimeframeBarFillPercentage();
                AssignSignalTitle();
                AssignRemainingTime();
                AssignWinRate();
            }
            else
            {
                AssignEntryPriceAndDistanceFormattedPrice();
            }

            // Runs last and in both cases, so the commands exist even for cells that are not live.
            AssignCommands();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignFormattedPipReturn()
        {
            const decimal PIP_ZERO = 0;
            const decimal FACTOR = 100;

            // The indicator character is stripped before parsing, so the parse sees a plain
            // number. When the cleaned text equals the no-data marker, that marker is shown as is
            // and is never multiplied.
            var pipReturnDecimal = _resourceService.CleanIndecatorCharacter(PipReturn.Formatted);
            // Parsing uses the default culture from the culture provider service, so the decimal
            // separator follows that culture and not the device culture.
            var pipReturnAmount = Price.Parse(pipReturnDecimal, _cultureProviderService.DefaultCultureInfo);
            // The parsed return is scaled by 100 to two decimals. For example, 0.0125 becomes
            // 1.25. The last argument is true only for finite values of zero or more.
            var rawPipReturn = pipReturnDecimal == Constants.NoPriceData ? pipReturnDecimal : (pipReturnAmount * FACTOR).ToStringEx(2, !pipReturnAmount.IsInfinity() && pipReturnAmount >= PIP_ZERO);
            // The unit acronym is added to the text before it is shown. The text key is then built
            // by stripping the indicator character from that same string.
            var pipReturn = _resourceService.AddUnitOfMeasureAcronym(rawPipReturn);
            var pipReturnTextKey = _resourceService.CleanIndecatorCharacter(pipReturn);

            FormattedPipReturn = new FormattedText(pipReturn, pipReturnTextKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignSmartSignalDirectionState()
        {
            // Only Sell maps to the Sell state. Buy and any other value map to Buy.
            SmartSignalDirectionState = SmartSignal.Direction == Direction.Sell ? SmartSignalDirectionState.Sell : SmartSignalDirectionState.Buy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignTimeframeBarFillPercentage()
        {
            const int DECIMALS = 4;
            const double MULTIPLIER = 100;

            // Any status other than Running or Ended leaves the fill at 0. A missing percentage
            // also gives 0.
            double rawFillPercentage = default;
            // The switch checks this object's Status property, while Initialize checks the
            // signal's Status.
            switch (Status)
            {
                case SignalStatus.Running:
                    // The nullable value is turned into text and then parsed as a double. Both
                    // ToString and double.Parse use the current culture here.
                    rawFillPercentage = SmartSignal.InProcessPercentage.HasValue ? double.Parse(SmartSignal.InProcessPercentage.ToString()) : default;
                    break;
                case SignalStatus.Ended:
                    rawFillPercentage = SmartSignal.OutOfTimeFramePercentage.HasValue ? double.Parse(SmartSignal.OutOfTimeFramePercentage.ToString()) : default;
                    break;
            }

            // The fraction is rounded to four decimals and then scaled to a whole percent, with
            // the cast truncating. For example, 0.47996 becomes 0.48 and then 48.
            TimeframeBarFillPercentage = (int)(rawFillPercentage.RoundDecimals(DECIMALS) * MULTIPLIER);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignSignalTitle()
        {
            // This title is built from the whole signal object, and the Signal formatting type
            // picks its format.
            var formattedTitle = _resourceService.GetCompoundTextFormat(SmartSignal, FormattingType.Signal);
            // The key joins market id, direction and interval, so each signal title has its own
            // key.
            FormattedSignalTitle = new FormattedText(formattedTitle, $"{SmartSignal.MarketId}{SmartSignal.Direction}{SmartSignal.Interval}");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignRemainingTime()
        {
            var formattedTitle = _resourceService.GetCompoundTextFormat(SmartSignal, SmartSignalDataType.RemainingTime);

            // The key comes from the enum description, so every cell uses the same key for its
            // remaining-time text.
            FormattedRemainingTime = new FormattedText(formattedTitle, SmartSignalDataType.RemainingTime.GetDescription());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignWinRate()
        {
            var winRateNumber = SmartSignal.WinRate;

            // The text form is used only when a win rate exists. The else branch below writes the
            // no-data marker directly.
            var textWinRate = winRateNumber.HasValue ? winRateNumber.Value.WinRateText() : Constants.NoPriceData;

            StringWithKey formattedWinRate;

            // Without a win rate only the first amount is supplied, and the sample count is left
            // out.
            if (winRateNumber.HasValue)
            {
                // The second amount puts the actual sample count into the win-rate format string.
                formattedWinRate = new StringWithKey(Strings.Signal_WinRate_Label, new
                {
                    FirstAmount = textWinRate,
                    SecondAmount = string.Format(Strings.Signal_WinRate_Format, SmartSignal.ActualSample)
                });
            }
            else
            {
                formattedWinRate = new StringWithKey(Strings.Signal_WinRate_Label, new
                {
                    FirstAmount = Constants.NoPriceData
                });
            }

            // The win-rate text is given an empty key.
            FormattedWinRate = new FormattedText(formattedWinRate, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignWinRatePercentage()
        {
            // If the value has a fractional part, the cast drops it toward zero, so 67.9 gives 67.
            WinRatePercentage = (int)SmartSignal.WinRatePercentage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SmartSignalOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names not listed here are ignored. A trigger price change rebuilds both the
            // return and the entry price line.
            switch (e.PropertyName)
            {
                // A trigger price change rebuilds the line in its entry-only form. This replaces
                // any entry-and-distance text that Initialize set, and it resets the distance
                // state to General.
                case nameof(SmartSignal.TrimmedTriggerPrice):
                    AssignFormattedPipReturn();
                    AssignEntryPriceFormattedPrice();
                    break;
                case nameof(SmartSignal.Direction):
                    AssignSmartSignalDirectionState();
                    break;
                case nameof(SmartSignal.InProcessPercentage):
                    AssignTimeframeBarFillPercentage();
                    break;
                // An EndTime change rebuilds only the title. The remaining time is rebuilt on a
                // Timeframe change or through RefreshTime.
                case nameof(SmartSignal.EndTime):
                    AssignSignalTitle();
                    break;
                // A Timeframe change refreshes both the bar fill and the remaining-time text.
                case nameof(SmartSignal.Timeframe):
                    AssignTimeframeBarFillPercentage();
                    AssignRemainingTime();
                    break;
                case nameof(SmartSignal.TrimmedBenefitPercentage):
                    AssignFormattedPipReturn();
                    break;
                // The text and the whole-number percentage are both rebuilt, so they stay in step
                // with each other.
                case nameof(SmartSignal.WinRate):
                    AssignWinRate();
                    AssignWinRatePercentage();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignEntryPriceFormattedPrice()
        {
            string formattedEntryPrice;
            // An empty or whitespace trigger price shows the no-data marker inside the entry price
            // label.
            if (string.IsNullOrWhiteSpace(SmartSignal.TrimmedTriggerPrice))
            {
                formattedEntryPrice = string.Format(Strings.Signal_OverviewEntryPrice_Label, Constants.NoPriceData);
            }
            else
            {
                // The trigger time, or its default when it is missing, is passed along with the
                // price to the formatter.
                formattedEntryPrice = Price.Format(SmartSignal.TrimmedTriggerPrice, _smartSignal.TriggerTime.GetValueOrDefault());
                formattedEntryPrice = string.Format(Strings.Signal_OverviewEntryPrice_Label, formattedEntryPrice);
            }

            FormattedEntryPriceAndDistance = new FormattedText(formattedEntryPrice, Constants.NotApplicableKey);
            // The entry-only line always resets the distance state to General.
            SmartSignalDistanceState = SmartSignalDistanceState.General;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignEntryPriceAndDistanceFormattedPrice()
        {
            string formattedEntryPrice;
            var rawTrimmedTriggerPrice = SmartSignal.TrimmedTriggerPrice;
            var rawTrimmedCurrentPrice = SmartSignal.TrimmedCurrentPrice;
            // Each price is processed with its own time: the trigger time for the trigger price
            // and the operation time for the current price. A missing time becomes its default
            // value.
            var rawFormattedTrimmedTriggerPrice = Price.MakeProcess(rawTrimmedTriggerPrice, SmartSignal.TriggerTime.GetValueOrDefault());
            var rawFormattedTrimmedCurrentPrice = Price.MakeProcess(rawTrimmedCurrentPrice, SmartSignal.OperationTime.GetValueOrDefault());
            // Both processed strings are parsed with the invariant culture, so the later
            // comparisons work on decimals and not on culture-specific text.
            var rawDecimalTrimmedTriggerPrice = Price.ParseInvariant(rawFormattedTrimmedTriggerPrice);
            var rawDecimalTrimmedCurrentPrice = Price.ParseInvariant(rawFormattedTrimmedCurrentPrice);
            decimal trimmedPrice;
            SmartSignalDistanceState smartSignalDistanceState;

            // A trigger price that parses to zero counts as no entry data. In that case the
            // distance state stays at its default value.
            if (rawDecimalTrimmedTriggerPrice == default(decimal))
            {
                formattedEntryPrice = Constants.NoPriceEntryData;
                trimmedPrice = default(decimal);
                smartSignalDistanceState = default;
            }
            else
            {
                const int TO_PERCENTAGE_FACTOR = 100;
                formattedEntryPrice = rawFormattedTrimmedTriggerPrice;
                // The unit step runs here on the bare entry price, and again at the end on the
                // full label.
                formattedEntryPrice = GetUnitOfMeasure(formattedEntryPrice);

                // The distance is trigger minus current. When it is zero, the entry price text is
                // shown in place of a signed distance.
                var distancePrice = rawDecimalTrimmedTriggerPrice - rawDecimalTrimmedCurrentPrice;
                var validDistancePrice = distancePrice == default ? formattedEntryPrice :
                                                                    Price.FormatCustomPrecisionMax(
                                                                        (rawDecimalTrimmedTriggerPrice - rawDecimalTrimmedCurrentPrice) * TO_PERCENTAGE_FACTOR,
                                                                        rawDecimalTrimmedTriggerPrice,
                                                                        showSign: true);
                // The distance text, signed or not, is wrapped in round brackets before it goes
                // into the label.
                var distanceLabel = string.Format("({0})", validDistancePrice);
                // The raw trigger text is checked again. Blank text gets the entry-only label with
                // the no-data marker, and in that case the distance label is dropped.
                formattedEntryPrice = string.IsNullOrWhiteSpace(SmartSignal.TrimmedTriggerPrice) ? string.Format(Strings.Signal_OverviewEntryPrice_Label, Constants.NoPriceData)
                    : string.Format(Strings.Signal_OverviewEntryPriceAndDistance_Label, formattedEntryPrice, distanceLabel);
                formattedEntryPrice = GetUnitOfMeasure(formattedEntryPrice);
                // This repeats the difference computed above. With trigger 1.2500 and current
                // 1.2480 it is 0.0020, which is positive, so the state becomes Negative.
                trimmedPrice = rawDecimalTrimmedTriggerPrice - rawDecimalTrimmedCurrentPrice;

                // A trigger below the current price, so a negative difference, maps to Positive. A
                // trigger above it maps to Negative. Equal prices map to NoChanges.
                smartSignalDistanceState = rawDecimalTrimmedTriggerPrice == rawDecimalTrimmedCurrentPrice
                                        ? SmartSignalDistanceState.NoChanges
                                        : trimmedPrice < default(decimal)
                                            ? SmartSignalDistanceState.Positive
                                            : SmartSignalDistanceState.Negative;
            }

            // The text and the distance state are set together here, at the end, so both branches
            // share the same two assignments.
            FormattedEntryPriceAndDistance = new FormattedText(formattedEntryPrice, Constants.NotApplicableKey);
            SmartSignalDistanceState = smartSignalDistanceState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AssignCommands()
        {
            // Each call replaces both commands, and their setters raise change notifications for
            // bound views.
            NavigateToTradeFromSignalCommand = new MvxAsyncCommand(async () =>
            {
                // ConfigureAwait(false) means the rest of this method may resume off the calling
                // context. Nothing follows the await here.
                await _navigateToTradeFromSignalAction.Execute(this).ConfigureAwait(false);
            });

            // The command's parameter is handed to OnOpenMoreMenu, but the menu action always
            // receives this cell, whatever the parameter is.
            OpenMoreMenuCommand = new MvxCommand<ISmartSignalPO>(trade => OnOpenMoreMenu(trade));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSmartSignalMenu()
        {
            _openSmartSignalMenuAction.Execute(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOpenMoreMenu(ISmartSignalPO po)
        {
            // The interaction is published first, and the menu action runs after it.
            _openMoreMenuInteraction.Publish();
            OpenSmartSignalMenu();
        }
        #endregion Private Methods
    }
}
