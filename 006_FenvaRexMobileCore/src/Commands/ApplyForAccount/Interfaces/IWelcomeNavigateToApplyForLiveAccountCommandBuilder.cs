using FenvaRex.Mobile.Core.Commands.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the command of WelcomeNavigateToApplyForLiveAccountCommandBuilder.
    /// </summary>
    public interface IWelcomeNavigateToApplyForLiveAccountCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
