using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using System.Threading.Tasks;
using System.Threading;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the command of WelcomeNavigateToApplyForLiveAccountCommandBuilder.
    /// </summary>
    public interface IWelcomeNavigateToApplyForLiveAccountCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
