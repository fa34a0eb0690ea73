using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Charts.Interfaces
{
    /// <summary>
    /// Builds the command of CloseMiniTradeTicketCommandBuilder.
    /// </summary>
    public interface ICloseMiniTradeTicketCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IFullscreenChartViewModel>
    {
    }
}
