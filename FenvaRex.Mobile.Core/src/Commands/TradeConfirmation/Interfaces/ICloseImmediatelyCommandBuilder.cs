using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces
{
    /// <summary>
    /// Builds the command of CloseImmediatelyCommandBuilder.
    /// </summary>
    public interface ICloseImmediatelyCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IViewModelBase>
    {
    }
}
