/*
 * Extends the position-details screen for cash equity positions. It fills the transaction summary
 * from the navigation parameters and rebuilds summary sub-items and profit-and-loss rows whenever
 * the base class refreshes items. Refresh loads the position aggregate and sorts failures into a
 * connection restart, connection-error handling, or an error dialog followed by going back.
 * CloseChartTrade and CloseTransaction run the confirm-then-close flow, showing progress and error
 * states through the summary's sub-items.
 */
using System;
using System.Reactive.Linq;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    public partial class PositionDetailsV2ViewModel : PositionDetailsViewModelBase<ICashEquityPositionDetailsParams>, IPositionDetailsV2ViewModel
    {
        public string SellButtonTitle
        {
            set => SetProperty(ref _sellButtonTitle, value);
        }

        public ButtonStyle SellButtonStyle
        {
            set => SetProperty(ref _sellButtonStyle, value);
        }

        public string BuyButtonTitle
        {
            set => SetProperty(ref _buyButtonTitle, value);
        }

        public override void Prepare(ICashEquityPositionDetailsParams parameter)
        {
            base.Prepare(parameter);
            ShowSummaryIfAvailable(parameter.TransactionSummaryPO);
        }

        /// <summary>
        /// Exits early when the locator has no summary for this transaction, leaving the current
        /// sub-items as they are.
        /// </summary>
        public override void RefreshItems()
        {
            base.RefreshItems();
            var summaryPO = PositionsLocator.GetPositionDetailsSummaryPO(TransactionId);
            if (summaryPO == null)
            {
                return;
            }

            RefreshAccountDependentElements(summaryPO);
            // This is read before the sub-items are cleared. Profit-and-loss rows are added back
            // only while the aggregate still holds at least one summary, meaning the position is
            // still open.
            var isPositionOpen = PositionsAggregatePO.SummaryPOs.Count > 0;
            TransactionSummaryPO.SubItems.Clear();
            PopulateSummaryPositionsInformation();
            if (isPositionOpen)
            {
                PopulatePnlForPosition(MarketPO);
            }

            ShowSummaryIfAvailable(summaryPO);
        }
        /// <summary>
        /// The early return matters because base.Subscribe sets Subscribed to true. Without it, a
        /// second call would attach HandleCloseChart twice.
        /// </summary>
        protected override void Subscribe()
        {
            if (Subscribed)
            {
                return;
            }
            base.Subscribe();
            MessageDispatcher.MessageReceived += HandleCloseChart;
        }

        protected override void Unsubscribe()
        {
            if (!Subscribed)
            {
                return;
            }
            // The handler is removed before base.Unsubscribe clears the flag, so it is detached
            // exactly once per subscription.
            MessageDispatcher.MessageReceived -= HandleCloseChart;
            base.Unsubscribe();
        }

        protected override async void Refresh()
        {
            try
            {
                await GetPositionAggregateAsync();
            }
            catch (IntegrationServicesSubscriptionException)
            {
                // A subscription failure is answered by restarting the trading platform connection
                // rather than by showing an error.
                ServiceLocator.GetService<ITradingPlatformConnectionService>().RestartConnection();
            }
            catch (Exception exception)
            {
                // Only errors that the connection handling does not absorb are logged, reported in
                // a dialog, and followed by leaving the screen.
                if (await IsConnectionErrorHandled(exception) == false)
                {
                    ServiceLocator.GetService<ILogService>().Log(LogKeys.Trading, exception);
                    var dialogService = GetService<IDialogService>();
                    await dialogService.ShowSingleButtonDialogAsync(Strings.Error, Strings.GeneralErrorOccurred, Strings.Ok);
                    await DoGoBackAsync();
                }
            }
        }
        private void CloseChartTrade(int transactionId)
        {
            // A null summary never matches, so ids for other transactions, or arriving before a
            // summary exists, are ignored.
            if (TransactionSummaryPO?.TransactionId == transactionId)
            {
                CloseTransaction();
            }
        }
        private async void CloseTransaction()
        {
            Validate();
            var directionColor = TransactionSummaryPO.Direction == Domain.Enums.Direction.Buy ? MessageColour.Buy : MessageColour.Sell;
            // Marks the action busy and labels the selected option with a close title and a colour
            // for the position's direction, so the view shows which action is running.
            Debounce(() => TransactionActionPO.IsBusy = true);
            TransactionActionPO.SelectedOption = new SelectableOptionPO(
                TransactionSummaryPO.Direction.ToCloseTransactionActionTitle(), directionColor);

            // The in-progress rows replace the sub-items only when no pending state is already
            // present, which avoids stacking a second in-progress entry.
            if (Oradian.IsInPendingState == false)
            {
                TransactionSummaryPO.SubItems.Clear();
                Oradian.AddInProgressState(TransactionSummaryPO.Direction);
                TransactionSummaryPO.SubItems.AddItemsFromSource(Oradian.PendingState, PopulateOradians);
            }

            try
            {
                var confirmationDialogDTO = new ConfirmationDialogDTO(
                    title: Strings.TransactionLimitRemovalNotification, confirmationRequestMessage: string.Empty,
                    okButtonText: ActionText, cancelButtonText: Strings.Cancel,
                    isDestructive: TransactionActionPO.SelectedOption.IsDestructive());

                // The close is abandoned without calling the trading service if the position has
                // vanished from the locator or IsConfirmationRequiredAsync returns true. The
                // finally block still clears the busy state.
                if (PositionsLocator.GetPositionDetailsSummaryPO(TransactionSummaryPO.TransactionId) == null ||
                    await IsConfirmationRequiredAsync(confirmationDialogDTO))
                {
                    return;
                }

                await TradingService.CloseOpenPosition(TransactionSummaryPO.TransactionId, TransactionSummaryPO.Direction,
                        TransactionSummaryPO.Quantity, TransactionSummaryPO.WinLevel, TransactionSummaryPO.LossLevel);
                ResetTransactionLimits();
            }
            catch(Exception exception)
            {
                // A null selected option means the screen was reset meanwhile, for example by
                // OnConnectionLost, so no error rows are shown.
                if(TransactionActionPO.SelectedOption != null)
                {
                    TransactionSummaryPO.SubItems.Clear();
                    Oradian.AddErrorState(TransactionSummaryPO.Direction, exception.GetExceptionMessage());
                    PopulatePnlForPosition(MarketPO);
                }
            }
            finally
            {
                // Runs on success, failure and early return alike, so the action never stays busy
                // or selected.
                Debounce(() => TransactionActionPO.IsBusy = false);
                TransactionActionPO.SelectedOption = null;
            }
        }
    }
}
