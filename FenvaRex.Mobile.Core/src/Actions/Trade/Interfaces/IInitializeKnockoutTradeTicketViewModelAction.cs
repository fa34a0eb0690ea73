using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of InitializeKnockoutTradeTicketViewModelAction use of it.
    /// </summary>
    public interface IInitializeKnockoutTradeTicketViewModelAction : IGuardedDataContextAction<IKnockoutTradeTicketViewModel, IKnockoutTradeTicketViewModelParams>
    {
    }
}
