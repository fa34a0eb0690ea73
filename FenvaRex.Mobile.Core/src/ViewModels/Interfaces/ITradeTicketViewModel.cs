using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Ticket that can also route the user to add funds when a trade needs more money.
    /// </summary>
    public interface ITradeTicketViewModel : ITradeTicketViewModelBase, IAddFundsViewModel
    {
        IMvxAsyncCommand ChangeKnockoutMarketCommand { get; }

        IKnockoutTradeTicketViewModel KnockoutTradeTicketViewModel { get; set; }

        /// <summary>
        /// The server's reply to the last transaction placed.
        /// </summary>
        ITradeOrder TransactionResponse { get; set; }

        /// <summary>
        /// The message over a partial close of a per-unit position; none on this ticket.
        /// </summary>
        ObservableValue<TicketMessagePO> PerUnptPartialCloseMessageObject { get; }

        /// <summary>
        /// The message shown while the amount cannot be edited; none when not set.
        /// </summary>
        ObservableValue<TicketMessagePO> DisableAmountMessageObject { get; set; }

        /// <summary>
        /// Moves the ticket and its screens to the market given (the knockout part's paired market).
        /// </summary>
        void AttachMarket(IMarketPO marketPO);

        /// <summary>
        /// Call after the selected knockout level changes so derived ticket values are recomputed.
        /// </summary>
        void RefreshPropertiesDependentOnSelectedKnockoutLevel();
    }
}
