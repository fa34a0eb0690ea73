using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Login.Interfaces
{
    /// <summary>
    /// Builds the command of ForgottenPasswordTapCommand.
    /// </summary>
    public interface IForgottenPasswordTapCommand : IAsyncGuardedCommandBuilder
    {
    }
}
