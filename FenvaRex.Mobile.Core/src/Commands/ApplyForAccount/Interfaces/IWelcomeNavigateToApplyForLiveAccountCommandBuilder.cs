using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the command of WelcomeNavigateToApplyForLiveAccountCommandBuilder.
    /// </summary>
    public interface IWelcomeNavigateToApplyForLiveAccountCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
