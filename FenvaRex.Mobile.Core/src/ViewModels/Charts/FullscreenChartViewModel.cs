/*
 * Hosts a full-screen chart that can carry a mini trade ticket as a child view model. Prepare
 * stores the market, clears OpenMiniTradeTicketAction and builds the child only when the
 * parameters allow it. Attaching events subscribes to the child's property changes and detaching
 * removes that subscription, so the child's disclaimer and completed-trade changes are re-raised
 * as changes of ExitFromChartAllowed and of the child itself. The two services arrive through the
 * IInjector Inject calls, and an Inject made before Prepare loses the action to Prepare's reset.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Charts.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using DryIoc;
using Humanizer;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System.ComponentModel;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.IoC;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    public partial class FullscreenChartViewModel :
        ChartContainerViewModelBase<IFullscreenChartPrepareParams>,
        IFullscreenChartViewModel,
        IInjector<IOpenMiniTradeTicketAction>,
        IInjector<ICloseMiniTradeTicketCommandBuilder>
    {
        private ICloseMiniTradeTicketCommandBuilder _closeMiniTradeTicketCommandBuilder;

        public IMarket Market { get; private set; }

        /// <summary>
        /// Write-only and forwarded, so the view can set the ticket open state and the bound
        /// visibility flag changes with it.
        /// </summary>
        public bool IsMiniTradeTicketOpen
        {
            set => IsMiniTradeTicketAreaVisible = value;
        }

        public bool OpenedOnOrientationChange
        {
            set => _openedOnOrientationChange = value;
        }

        public IOpenMiniTradeTicketAction OpenMiniTradeTicketAction { get; private set; }

        public IMiniTradeTicketViewModel MiniTradeTicketBaseViewModel { get; private set; }

        /// <summary>
        /// Write-only, so the current transaction type is read back only through
        /// SelectedTransactionType.
        /// </summary>
        public TransactionGeneralType CurrentTransactionType
        {
            set => SelectedTransactionType = value;
        }

        /// <summary>
        /// Posts one dismiss message for each of three sort types: pre-order, stop loss and take
        /// profit. Each snackbar kind is cleared through its own message.
        /// </summary>
        public void RequestDismissingSnackbars()
        {
            DialogService.DismissSnackbar.Post(new DismissSnackbarMessage(TransactionSortType.PreOrder));
            DialogService.DismissSnackbar.Post(new DismissSnackbarMessage(TransactionSortType.StopLoss));
            DialogService.DismissSnackbar.Post(new DismissSnackbarMessage(TransactionSortType.TakeProfit));
        }

        public override void Prepare(IFullscreenChartPrepareParams parameter)
        {
            base.Prepare(parameter);

            Market = parameter.Market;
            OpenMiniTradeTicketAction = null;

            // Without this flag no child is built, and the pattern match in OnAttachEvents then
            // finds no notifier to subscribe to if none was built before.
            if (parameter.CanMiniTradeTicketOpen)
            {
                LoadMiniTradeTicketViewModel(Market, parameter.SmartSignalPO);
            }
        }

        public override void OnAttachEvents()
        {
            // Returns early while ChartEventsAttached is set, so a second attach adds no second
            // handler to the child.
            if (ChartEventsAttached)
            {
                return;
            }

            // The match fails on null or on a child that does not raise MvvmCross property
            // changes, and then no subscription is made.
            if (MiniTradeTicketBaseViewModel is IMvxNotifyPropertyChanged notifyPropertyChanged)
            {
                notifyPropertyChanged.PropertyChanged += MiniTradeTicketPropertyChanged;
            }

            base.OnAttachEvents();
        }

        public override void OnDetachEvents()
        {
            // The base detaches first, and then the child's handler is removed using the same
            // pattern match as the attach.
            base.OnDetachEvents();

            if (MiniTradeTicketBaseViewModel is IMvxNotifyPropertyChanged notifyPropertyChanged)
            {
                notifyPropertyChanged.PropertyChanged -= MiniTradeTicketPropertyChanged;
            }
        }

        public void Inject(IOpenMiniTradeTicketAction service)
        {
            OpenMiniTradeTicketAction = service;
        }

        public void Inject(ICloseMiniTradeTicketCommandBuilder service)
        {
            _closeMiniTradeTicketCommandBuilder = service;
        }

        /// <summary>
        /// Dismisses the mini ticket through a broadcast action first, then forces the close of the
        /// position with the given id.
        /// </summary>
        private void CloseChartTrade(int transactionId)
        {
            BroadcastAction<IDismissMiniTradeTicketAction>().Execute();
            CloseExistingPositionActionHelper.Instance.ForceCloseExistingPosition(transactionId);
        }

        private void LoadMiniTradeTicketViewModel(IMarket market, ISmartSignalPO smartSignalPO)
        {
            // The child gets the same market and smart signal with a null middle argument, and its
            // overlay is pushed down by a fixed fraction of the window height.
            MiniTradeTicketBaseViewModel = FromViewModel<IMiniTradeTicketViewModel>(new FullscreenChartPrepareParams(market, null, smartSignalPO));
            MiniTradeTicketBaseViewModel.OverlayTopDiscount = LayoutConstants.TopMarginAsFractionOfWindowHeight;

            // Raised so that bindings pick up the newly created child.
            RaisePropertyChanged(nameof(MiniTradeTicketBaseViewModel));
        }

        private void MiniTradeTicketPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            void Refresh()
            {
                RaisePropertyChanged(nameof(ExitFromChartAllowed));
                RaisePropertyChanged(nameof(MiniTradeTicketBaseViewModel));
            }

            // Both handled names run the same refresh, and any other property name is ignored.
            switch (e.PropertyName)
            {
                case nameof(IMiniTradeTicketViewModel.DisclaimerShown):
                    Refresh();
                    break;
                case nameof(IMiniTradeTicketViewModel.Trade_TransactionCompleted):
                    Refresh();
                    break;
            }
        }
    }
}
