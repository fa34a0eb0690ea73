using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Logging;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// What the mini ticket adds to the ticket base: its segment as the chart shows it, its state
    /// for the chart (a failed transaction, a placement in progress) and the steps its decision takes.
    /// The ticket sits on the chart of its screen and has no chart of its own.
    /// </summary>
    public partial class MiniTradeTicketViewModel
    {
        private static readonly IMvxLog Log = new MvxLog(nameof(MiniTradeTicketViewModel));

        private bool _chartVisible;
        private IMvxCommand _changeChartVisibility;

        public Dictionary<Enum, string> TransactionGeneralTypeEnum => new Dictionary<Enum, string>
        {
            [TransactionGeneralType.Trade] = LocalizationProvider[nameof(TransactionGeneralType.Trade)],
            [TransactionGeneralType.Order] = LocalizationProvider[nameof(TransactionGeneralType.Order)]
        };

        public TransactionGeneralType CurrentSegment
        {
            get => TransactionGeneralType;
            set => TransactionGeneralType = value;
        }

        /// <summary>
        /// The server refused the last transaction placed.
        /// </summary>
        public bool HasTransactionFailed => TransactionResponse != null && TransactionResponse.OrderId == 0;

        /// <summary>
        /// A transaction is being placed.
        /// </summary>
        public bool TradeQuoteInProgress => PlaceTransactionCommand.IsRunning;

        /// <summary>
        /// The amount the ticket shows: the quantity of the position it opened, else the quantity
        /// asked for.
        /// </summary>
        public decimal? Amount => PositionToMoveTo.Value?.Quantity?.Value ?? Quantity;

        public bool IsAdvancedTicket { get; set; }

        public ChartContainerPO ChartContainerPO => null;

        public bool ChartHookVisible => false;

        public bool ChartVisible
        {
            get => _chartVisible;
            set => SetProperty(ref _chartVisible, value);
        }

        public bool ChangeChartVisibilityCanExecute { get; set; }

        public IMvxCommand ChangeChartVisibility => _changeChartVisibility ??= new MvxCommand(() => { }, () => ChartHookVisible);

        IMvxCommand IMiniTradeTicketViewModel.PerformInsteadOfCloseCommand
        {
            get => PerformInsteadOfCloseCommand;
            set => PerformInsteadOfCloseCommand = value;
        }

        IMiniConfirmationViewModel IMiniTradeTicketViewModel.MiniTradeTicketConfirmationViewModel
        {
            get => MiniTradeTicketConfirmationViewModel;
            set => MiniTradeTicketConfirmationViewModel = value;
        }

        /// <summary>
        /// The ticket whose warnings the decision follows: this ticket simulates for itself.
        /// </summary>
        private TradeTicketViewModelBase Parent => this;

        private IMvxIoCProvider InstanceProvider => Mvx.IoCProvider;

        private IMvxLog LoggingService => Log;

        /// <summary>
        /// Back to the market's minimum quantity and no order price, simulated again.
        /// </summary>
        public Task ResetValues()
        {
            Quantity = Market?.WebMinSize;
            OrderPrice = null;
            RefreshData();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The values placed were simulated before this refresh: the next placement goes on with them.
        /// </summary>
        private void Backup() => ForceBackup = true;

        /// <summary>
        /// The warning marks are read again before a placement is decided.
        /// </summary>
        private void UpdateRiskState() => RaisePropertyChanged(nameof(AreExclamationMarksShown));

        /// <summary>
        /// The placed trade outside its levels is shown for review before its confirmation.
        /// </summary>
        private Task<bool> PushOffLevelsPreviewStepAsync<TParams>(ITransactionResultBase result) where TParams : TradeConfirmationPrepareParams =>
            PushConfirmationStepAsync<ConfirmationPreviewPrepareParams>(() => typeof(KnockoutConfirmationPrepareParams).IsAssignableFrom(typeof(TParams))
                ? new KnockoutConfirmationPreviewPrepareParams { TransactionResult = (TradeTransactionResult)result }
                : new ConfirmationPreviewPrepareParams { TransactionResult = (TradeTransactionResult)result });
    }
}
