using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces
{
    /// <summary>
    /// Builds the command of ShowPriceAlertDetailsCommandBuilder.
    /// </summary>
    public interface IShowPriceAlertDetailsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPriceAlertsPO, IPriceAlertItemPO>
    {
    }
}
