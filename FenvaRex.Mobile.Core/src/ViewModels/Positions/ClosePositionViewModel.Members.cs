/*
 * Holds the close-position screen's dependencies and the state it binds to, along with small
 * helper types it uses. The constructor binds this view model as data context to the initialize
 * action and to the close command. InitializeViewModel then runs base initialization before that
 * action. PositionsToClose filters the net position's positions by the order ids picked in the
 * close list. The progress methods either clear the quoting and request flags or mark the quote as
 * errored after a failed close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    public partial class ClosePositionViewModel
    {
        private readonly IInitializeClosePositionsViewModelAction _initializeClosePositionsViewModelAction;
        private bool _tradeStopLimitIndicator;
        private TradeType _tradeTypeIndicator;
        private IList<IPositionPO> _knockoutPositions;

        public ClosePositionViewModel(
            IChartContainerPOFactory chartContainerPOFactory,
            IClosePositionPO closePositionPO,
            IClosePositionsPO closePositionsPO,
            IClosePAMPositionCommand closePamPositionCommand,
            IClosePositionCommandBuilder closePositionCommandBuilder,
            IInitializeClosePositionsViewModelAction initializeClosePositionsViewModelAction)
            : base(chartContainerPOFactory)
        {
            _closePositionPO = closePositionPO;
            _closePositionsPO = closePositionsPO;
            _closePamPositionCommand = closePamPositionCommand;
            // The value AttachDataContext returns is what gets stored and later run by
            // InitializeViewModel.
            _initializeClosePositionsViewModelAction = initializeClosePositionsViewModelAction.AttachDataContext(this);

            ClosePositionCommandBuilder = closePositionCommandBuilder;
            // The command is built once here, bound to this screen and tagged with the
            // closing-position source. The builder itself is also kept in
            // ClosePositionCommandBuilder.
            ClosePositionCommand = closePositionCommandBuilder
                .AttachDataContext(this)
                .AttachActionSource(ActionSource.ClosingPosition)
                .BuildCommand();
        }

        /// <summary>
        /// Recomputed on every read. With no net position it returns an empty list. Otherwise it
        /// keeps only positions whose OrderId is in ClosePositionsList: picking ids 7 and 9 out of
        /// 7, 8 and 9 yields two positions.
        /// </summary>
        public IList<IPosition> PositionsToClose =>
            _closePositionPO.NetPosition?.Positions.Where(position => _closePositionsPO.ClosePositionsList.Contains(position.OrderId)).ToList()
            ?? new List<IPosition>();

        public IList<IPositionPO> KnockoutPositions
        {
            get => _knockoutPositions;
            set => SetProperty(ref _knockoutPositions, value);
        }

        protected override async Task InitializeViewModel()
        {
            await base.InitializeViewModel();
            // Awaited after the base call, so the action starts only once base initialization has
            // completed.
            await _initializeClosePositionsViewModelAction.ExecuteGuarded();
        }

        /// <summary>
        /// Whether the position carries a stop or a limit.
        /// </summary>
        public bool TradeStopLimitIndicator
        {
            get => _tradeStopLimitIndicator;
            private set => SetProperty(ref _tradeStopLimitIndicator, value);
        }

        public TradeType TradeTypeIndicator
        {
            get => _tradeTypeIndicator;
            private set => SetProperty(ref _tradeTypeIndicator, value);
        }

        /// <summary>
        /// The work the screen has running.
        /// </summary>
        protected CoroutinesState CoroutineHandler { get; } = new CoroutinesState();

        /// <summary>
        /// Tells the screen's chart the prices a close would be simulated at.
        /// </summary>
        public SimulationValuesNotification SetSimulationValuesNotification { get; } = new SimulationValuesNotification();

        protected PositionQuoteSubscriptions PAMPositionsSubscriptionManager { get; } = new PositionQuoteSubscriptions();

        /// <summary>
        /// Each read creates a new resources object over the current LocalizationProvider.
        /// </summary>
        private ClosePositionResources Resources => new ClosePositionResources(LocalizationProvider);

        /// <summary>
        /// Hides the snackbars shown, so they do not sit over the new trade info.
        /// </summary>
        private void RequestStartDismissingSnackbars() =>
            Messenger?.Publish(SnackbarMessage.HideSnackbars(this, null));

        private void BackPressed() => NavigationService.Close(this).FireAndForget();

        public void HideClosePositionProgressIfNotErrored()
        {
            // While an error is showing, the progress flags stay set. They are cleared only when
            // Error is null or empty.
            if (string.IsNullOrEmpty(Error))
            {
                IsQuotingInProgress = false;
                IsRequestSent = false;
            }
        }

        /// <summary>
        /// Unlike HideClosePositionProgressIfNotErrored, this clears busy and quoting whatever
        /// Error holds and sets the quote status to error. IsRequestSent is left unchanged.
        /// </summary>
        public void HandleClosingPositionFailure()
        {
            IsBusy = false;
            IsQuotingInProgress = false;
            QuoteCurrentStatus = FenvaRex.Domain.Enums.QuoteStatus.Error;
        }
    }

    /// <summary>
    /// The values are bit flags, so they can be combined in CoroutinesState.Running.
    /// </summary>
    [Flags]
    public enum Coroutines
    {
        None = 0,
        Busy = 1
    }

    /// <summary>
    /// The work a screen has running, as flags.
    /// </summary>
    public class CoroutinesState
    {
        public Coroutines Running { get; set; }

        /// <summary>
        /// True only when every given flag is set. With Running = Busy, HasFlags(Busy) is true.
        /// HasFlags(None) is true for any Running, since the mask is zero.
        /// </summary>
        public bool HasFlags(Coroutines coroutines) => (Running & coroutines) == coroutines;
    }

    /// <summary>
    /// The bid and offer a close is simulated at, handed to whoever listens.
    /// </summary>
    public class SimulationValuesNotification
    {
        public event EventHandler<(decimal Bid, decimal Offer)> Received;

        /// <summary>
        /// With no listener attached, the null-conditional call does nothing.
        /// </summary>
        public void NotifyReceived(decimal bid, decimal offer) => Received?.Invoke(this, (bid, offer));
    }

    /// <summary>
    /// Keeps a position's quote streaming while its market is closed.
    /// </summary>
    public class PositionQuoteSubscriptions
    {
        /// <summary>
        /// Listens to the position, which keeps it hooked to its market's prices.
        /// </summary>
        public void SubscribePositionQuote(IPosition position) =>
            ((ISubscriptionWrapper<IMarket, PriceChange, IPositionChange>)position).ValueChanged += OnPositionChanged;

        /// <summary>
        /// The change is ignored; SubscribePositionQuote only needs a handler attached.
        /// </summary>
        private static void OnPositionChanged(object sender, IPositionChange change)
        {
        }
    }
}
