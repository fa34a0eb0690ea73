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
        /// Call after the selected knockout level changes so derived ticket values are recomputed.
        /// </summary>
        void RefreshPropertiesDependentOnSelectedKnockoutLevel();
    }
}
