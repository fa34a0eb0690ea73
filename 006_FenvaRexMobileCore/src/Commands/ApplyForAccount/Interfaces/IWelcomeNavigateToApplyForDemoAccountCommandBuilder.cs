using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using System.Threading.Tasks;
using System.Threading;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the command of WelcomeNavigateToApplyForDemoAccountCommandBuilder.
    /// </summary>
    public interface IWelcomeNavigateToApplyForDemoAccountCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
