using FenvaRex.Mobile.Core.PresentationObjects.Dashboard;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// What callers use of the trade tickets (TradeTicketViewModel, MiniTradeTicketViewModel).
    /// </summary>
    public interface ITradeTicketViewModelBase : IAddFundsViewModel
    {
        /// <summary>
        /// The add-funds button shown on the ticket; null when no funding url is available.
        /// </summary>
        AddFundsButtonPO AddButtonPO { set; }
    }
}
