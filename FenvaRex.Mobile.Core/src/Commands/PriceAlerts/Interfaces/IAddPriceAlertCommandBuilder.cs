using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces
{
    /// <summary>
    /// Builds the command of AddPriceAlertCommandBuilder.
    /// </summary>
    public interface IAddPriceAlertCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPriceAlertsPO>
    {
    }
}
