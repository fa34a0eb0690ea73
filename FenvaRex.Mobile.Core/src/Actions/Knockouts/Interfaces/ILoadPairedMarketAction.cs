using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Knockouts.Interfaces
{
    /// <summary>
    /// What callers of LoadPairedMarketAction use of it.
    /// </summary>
    public interface ILoadPairedMarketAction : IGuardedDataContextAction<IKnockoutTradeTicketViewModel>
    {
    }
}
