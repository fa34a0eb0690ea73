/*
 * Runs the details screen for an open position, where the user edits the take-profit, stop-loss
 * and auto-rollover settings and acts on the position. Prepare creates the three option objects
 * and then hands over to the base class. From then on, option change events set the validity of
 * TransactionActionPO and pass the new state to its selected option. Subscribe and Unsubscribe
 * wrap the base subscription and also listen for dispatcher messages. Refresh loads the position
 * aggregate and fills in profit and loss and the order levels. A subscription failure restarts the
 * connection; any other error that is not a handled connection error is logged, shown in a dialog,
 * and closes the screen.
 */
using System;
using System.Linq;
using System.Reactive.Joins;
using FenvaRex.Domain;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Listeners;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    public partial class PositionDetailsViewModel : PositionDetailsViewModelBase<IPositionDetailsParam>, IPositionDetailsViewModel, ICurrencyRatesLoadedListener
    {
        /// <summary>
        /// Replaced with a new instance on each Prepare call; AttachEvents and the stop, limit and
        /// visibility helpers all read it.
        /// </summary>
        public ITakeProfitSelectableTransactionOption TakeProfitOption { get; private set; }

        public IStopLossSelectableTransactionOption StopLossOption { get; private set; }

        public IAutoRolloverSelectableTransactionOption AutoRolloverOption { get; private set; }

        /// <summary>
        /// Write-only; the value goes to the backing field through SetProperty.
        /// </summary>
        public IAssociatedPositionsPO AssociatedPositionsPO
        {
            set => SetProperty(ref _associatedPositionsPO, value);
        }

        public ITradeErrorPO TradeError
        {
            set => SetProperty(ref _tradeError, value);
        }

        /// <summary>
        /// Private and write-only; Prepare sets it once from the user data provider.
        /// </summary>
        private bool IsDMAUser
        {
            set => SetProperty(ref _isDMAUser, value);
        }

        /// <summary>
        /// The three option objects must exist before base.Prepare, because base.Prepare calls
        /// AttachEvents, which subscribes to their OptionChanged events.
        /// </summary>
        public override void Prepare(IPositionDetailsParam parameter)
        {
            TakeProfitOption = new TakeProfitSelectableTransactionOption();
            StopLossOption = new StopLossSelectableTransactionOption();
            AutoRolloverOption = new AutoRolloverSelectableTransactionOption();
            base.Prepare(parameter);
            // Read after base.Prepare, so the base preparation runs before this flag is set.
            IsDMAUser = ServiceLocator.GetService<IUserDataProvider>().IsDmaAccount;
            ShowSummaryIfAvailable(parameter.TransactionSummaryPO);
            // Uses the numeric id, which is 0 when the transaction id is not an integer.
            AssociatedPositionsPO = new AssociatedPositionsPO(_numericTransactionId);
        }

        /// <summary>
        /// Blocks the action button while a trade update is in flight; OnTradeUpdateError undoes
        /// this.
        /// </summary>
        public void OnBeforeTradeUpdate()
        {
            TransactionActionPO.IsValid = false;
            TransactionActionPO.IsBusy = true;
        }

        /// <summary>
        /// Restores the action state that OnBeforeTradeUpdate changed, so a failed update does not
        /// leave the button blocked.
        /// </summary>
        public void OnTradeUpdateError()
        {
            ResetBusyState();
        }

        /// <summary>
        /// Does nothing when no option is selected; otherwise it cancels first and only then clears
        /// the busy flag.
        /// </summary>
        public void CancelFailedTransaction()
        {
            if (TransactionActionPO.SelectedOption != null)
            {
                CancelTransaction();
                TransactionActionPO.IsBusy = false;
            }
        }

        public override void RefreshItems()
        {
            RefreshItemsInternal();
        }

        protected override void Refresh()
        {
            RefreshInternal();
        }

        /// <summary>
        /// Take-profit and stop-loss share one handler, while auto-rollover gets its own because
        /// what it does depends on the action type.
        /// </summary>
        protected override void AttachEvents()
        {
            base.AttachEvents();
            MarketPO.PropertyChanged += MarketPOOnPropertyChanged;
            TakeProfitOption.OptionChanged += OnOptionChanged;
            StopLossOption.OptionChanged += OnOptionChanged;
            AutoRolloverOption.OptionChanged += OnAutoRolloverOptionChanged;
        }

        /// <summary>
        /// Removes this class's handlers before the base detaches, the reverse of AttachEvents.
        /// </summary>
        protected override void DetachEvents()
        {
            MarketPO.PropertyChanged -= MarketPOOnPropertyChanged;
            TakeProfitOption.OptionChanged -= OnOptionChanged;
            StopLossOption.OptionChanged -= OnOptionChanged;
            AutoRolloverOption.OptionChanged -= OnAutoRolloverOptionChanged;
            base.DetachEvents();
        }

        protected override void Subscribe()
        {
            // The guard turns repeat calls into no-ops, so HandleCloseChart is never added twice,
            // which would make it run twice for each message.
            if (Subscribed)
            {
                return;
            }
            // The action state is set up before the base subscription, which may raise a value
            // change and refresh at once.
            ManageTransactionActionState();
            base.Subscribe();
            MessageDispatcher.MessageReceived += HandleCloseChart;
        }

        protected override void Unsubscribe()
        {
            if (!Subscribed)
            {
                return;
            }
            // Mirrors Subscribe: the dispatcher handler is removed before the base unsubscribes.
            MessageDispatcher.MessageReceived -= HandleCloseChart;
            base.Unsubscribe();
        }

        void ICurrencyRatesLoadedListener.OnCurrencyRatesLoaded()
        {
            // Recomputes profit and loss for the current market once currency rates are available.
            PopulatePnlForPosition(MarketPO);
        }

        private void CloseChartTrade(int transactionId)
        {
            // A null summary makes the left side null, which never equals an int, so nothing
            // closes. For example, a summary id of 42 and a message id of 42 close the order,
            // while 7 is ignored.
            if(TransactionSummaryPO?.TransactionId == transactionId)
            {
                BtnCloseOrderClick();
            }
        }

        private void CloseStopLossOrder()
        {
            // Only an option that is an order is cancelled; points-based levels are left for
            // SetStopAndLimitItems.
            if (StopLossOption.SelectedOption.Value == SelectableOptionType.Order)
            {
                // The action object's sub items are cleared and it is pointed at the stop-loss
                // option before CloseStopOrder runs. The option is reset afterwards.
                TransactionActionPO.SubItems.Clear();
                TransactionActionPO.SelectedOption = StopLossOption.SelectedOption;
                CloseStopOrder();
                StopLossOption.ResetState();
            }
        }

        private void CloseTakeProfitOrder()
        {
            // Same sequence as CloseStopLossOrder, but for the take-profit option and
            // CloseLimitOrder.
            if (TakeProfitOption.SelectedOption.Value == SelectableOptionType.Order)
            {
                TransactionActionPO.SubItems.Clear();
                TransactionActionPO.SelectedOption = TakeProfitOption.SelectedOption;
                CloseLimitOrder();
                TakeProfitOption.ResetState();
            }
        }

        private void MarketPOOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Profit and loss visibility is mirrored only when a single position makes up the
            // aggregate.
            if (PositionsAggregatePO?.SummaryPOs?.Count == 1 && TransactionSummaryPO is PositionDetailsSummaryPO details)
            {
                // Only changes to ShowPositionProfitAndLoss are copied, and only when the summary
                // has a profit and loss object.
                if ((e.PropertyName == nameof(MarketPO.ShowPositionProfitAndLoss)) && details.PositionProfitAndLossPO != null)
                {
                    details.PositionProfitAndLossPO.IsProfitAndLossVisible = MarketPO.ShowPositionProfitAndLoss;
                }
            }
        }

        private void SetStopAndLimitItems()
        {
            // If the summary or either selection is missing, both levels keep their previous
            // values.
            if (TransactionSummaryPO != null && StopLossOption.SelectedOption != null && TakeProfitOption.SelectedOption != null)
            {
                // A level is sent only in points mode; any other mode sends null for that level.
                TransactionSummaryPO.LossLevel = StopLossOption.SelectedOption.Value == SelectableOptionType.Points
                    ? StopLossOption.SelectedPoints
                    : null;
                // For example, stop-loss in Points with SelectedPoints 50 and take-profit set to
                // Order give LossLevel 50 and WinLevel null.
                TransactionSummaryPO.WinLevel = TakeProfitOption.SelectedOption.Value == SelectableOptionType.Points
                    ? TakeProfitOption.SelectedPoints
                    : null;
            }
        }

        private void SetAutoRolloverItem()
        {
            if (TransactionSummaryPO != null && AutoRolloverOption.SelectedOption != null)
            {
                // The points value stands for the auto-rollover switch being on.
                var isAutoRolloverOn = AutoRolloverOption.SelectedOption.Value == SelectableOptionType.Points;
                // The summary flag and the option's IsActivated are always set to the same value.
                TransactionSummaryPO.IsAutoRolloverOn = isAutoRolloverOn;
                AutoRolloverOption.IsActivated = isAutoRolloverOn;
            }
        }

        private void SetTpSlTextVisibility()
        {
            // The prompt shows when at least one of the three options is in state V, and hides
            // only when none is.
            IsSetTpSlTextVisible = TakeProfitOption.DisplayState == DisplayState.V
                || StopLossOption.DisplayState == DisplayState.V
                || AutoRolloverOption.DisplayState == DisplayState.V;
        }

        private void OnOptionChanged(object sender, OptionChangedEventArgs e)
        {
            // Only state V makes the action valid; any other state blocks it. The new state and
            // value then go to the selected option, which is skipped when none is selected.
            TransactionActionPO.IsValid = e.NewState == DisplayState.V;
            TransactionActionPO.SelectedOption?.PropagateState(e.NewState, e.NewValue);
        }

        private void OnAutoRolloverOptionChanged(object sender, OptionChangedEventArgs e)
        {
            // Under Delete, a change to auto-rollover is undone; under Close, it sets validity
            // like the other options; other action types ignore it.
            switch (TransactionActionType)
            {
                case TransactionActionTypeInternal.Delete:
                    // Resetting here reverts the user's change, so auto-rollover cannot be edited
                    // while deleting.
                    AutoRolloverOption.ResetState();
                    break;
                case TransactionActionTypeInternal.Close:
                    TransactionActionPO.IsValid = e.NewState == DisplayState.V;
                    TransactionActionPO.SelectedOption?.PropagateState(e.NewState, e.NewValue);
                    break;
            }
        }

        /// <summary>
        /// Because this method is async void, callers cannot observe its exceptions; the catch
        /// blocks below are the only place errors are handled.
        /// </summary>
        private async void RefreshInternal()
        {
            try
            {
                var iPositionPO = await GetPositionAggregateAsync();
                // A null aggregate means there is nothing to show, so the screen is not updated.
                if(iPositionPO == null)
                {
                    return;
                }
                // Each populate step runs under Protector so that a failure in profit and loss
                // does not stop the order levels being filled.
                Protector.TryExecute(PopulatePnlForPosition, MarketPO, PositionsAggregatePO);
                // Order levels come from the freshly loaded aggregate's summaries, while profit
                // and loss uses the PositionsAggregatePO property.
                Protector.TryExecute(PopulateLimitAndStopOrder, iPositionPO.SummaryPOs);
            }
            catch(IntegrationServicesSubscriptionException)
            {
                // A subscription failure restarts the platform connection without showing any
                // dialog.
                ServiceLocator.GetService<ITradingPlatformConnectionService>().RestartConnection();
            }
            catch(Exception exception)
            {
                // Connection errors handled elsewhere stop here; any other error is logged and
                // shown to the user.
                if(await IsConnectionErrorHandled(exception)==false)
                {
                    ServiceLocator.GetService<ILogService>().Log(LogKeys.Trading, exception);
                    var dialogService = GetService<IDialogService>();
                    await dialogService.ShowSingleButtonDialogAsync(Strings.Error,Strings.GeneralErrorOccurred,Strings.Ok);
                    // The dialog is awaited before navigating back, so the user dismisses the
                    // error before the screen closes.
                    await DoGoBackAsync();
                }
            }
        }
    }
}
