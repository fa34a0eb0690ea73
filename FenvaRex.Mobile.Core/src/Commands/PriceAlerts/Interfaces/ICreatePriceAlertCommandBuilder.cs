using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces
{
    /// <summary>
    /// Builds the command of CreatePriceAlertCommandBuilder.
    /// </summary>
    public interface ICreatePriceAlertCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPriceAlertDetailsViewModel>
    {
    }
}
