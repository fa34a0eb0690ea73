using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Authentication
{
    /// <summary>
    /// Builds the command of TryEnableTwoFactorAuthenticationCommandBuilder.
    /// </summary>
    public interface ITryEnableTwoFactorAuthenticationCommandBuilder : IAsyncGuardedCommandBuilder
    {
        /// <summary>
        /// The command, ending with whether two-factor authentication is on.
        /// </summary>
        ResultCommand<bool> Build();
    }
}
