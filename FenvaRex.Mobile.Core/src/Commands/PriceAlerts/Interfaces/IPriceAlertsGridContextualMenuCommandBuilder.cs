using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.BackdoorsLog;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces
{
    /// <summary>
    /// Builds the command of PriceAlertsGridContextualMenuCommandBuilder.
    /// </summary>
    public interface IPriceAlertsGridContextualMenuCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPriceAlertsViewModel>
    {
    }
}
