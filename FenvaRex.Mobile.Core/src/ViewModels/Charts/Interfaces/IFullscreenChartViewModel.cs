/*
 * Contract for a fullscreen market chart that also hosts a mini trade ticket. An action opens the
 * ticket and a command closes it, while flags and a view model expose the ticket's state next to
 * the chosen transaction type.
 */
using FenvaRex.Mobile.Core.Actions.Charts.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces
{
    public interface IFullscreenChartViewModel : IChartContainerViewModelBase
    {
        IMarket Market { get; }

        IOpenMiniTradeTicketAction OpenMiniTradeTicketAction { get; }
        IMvxCommand CloseMiniTradeTicketCommand { get; }

        IMiniTradeTicketViewModel MiniTradeTicketBaseViewModel { get; }

        /// <summary>
        /// Settable, while IsMiniTradeTicketVisibility is read-only; the interface itself sets no
        /// rule tying the two flags together.
        /// </summary>
        bool IsMiniTradeTicketOpen { get; set; }
        bool IsMiniTradeTicketVisibility { get; }
        TransactionGeneralType CurrentTransactionType { get; set; }

        /// <summary>
        /// What the chart's opening is tracked with: its market's name, its frequency and the
        /// user's account type.
        /// </summary>
        string InstrumentName { get; }
        string Frequency { get; }
        string AccType { get; }
    }
}
