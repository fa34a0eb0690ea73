using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces
{
    /// <summary>
    /// Builds the command of DeleteWithUndoPriceAlertCommandBuilder.
    /// </summary>
    public interface IDeleteWithUndoPriceAlertCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPriceAlertsPO, IPriceAlertItemPO>
    {
    }
}
