using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces
{
    /// <summary>
    /// Builds the command of ShowPriceAlertDetailsCommandBuilder.
    /// </summary>
    public interface IShowPriceAlertDetailsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPriceAlertsPO, IPriceAlertItemPO>
    {
    }
}
