using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts.Interfaces
{
    /// <summary>
    /// What callers of OpenMiniTradeTicketAction use of it.
    /// </summary>
    public interface IOpenMiniTradeTicketAction : IGuardedDataContextAction<IFullscreenChartViewModel, TransactionGeneralType>
    {
    }
}
