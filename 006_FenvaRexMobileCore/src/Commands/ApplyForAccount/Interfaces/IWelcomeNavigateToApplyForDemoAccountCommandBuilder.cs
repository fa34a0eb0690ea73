using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the command of WelcomeNavigateToApplyForDemoAccountCommandBuilder.
    /// </summary>
    public interface IWelcomeNavigateToApplyForDemoAccountCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
