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

        /// <summary>
        /// The ticket's trade segment (a trade at the market price); its place command runs the trade action.
        /// </summary>
        ITradeViewModel TradeViewModel { get; }

        /// <summary>
        /// The ticket's order segment (a stop/limit order).
        /// </summary>
        IOrderViewModel OrderViewModel { get; }

        /// <summary>
        /// The segment shown: a trade or a stop/limit order.
        /// </summary>
        Enums.TransactionGeneralType TransactionGeneralType { get; set; }

        /// <summary>
        /// Set when the ticket trades a knockout market: it shows its knockout part (levels, direction).
        /// </summary>
        Base.ObservableValue<bool> ShowKnockoutViewModel { get; }
    }
}
