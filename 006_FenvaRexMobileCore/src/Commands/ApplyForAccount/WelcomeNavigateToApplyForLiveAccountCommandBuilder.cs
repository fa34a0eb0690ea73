using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    /// <summary>
    /// Welcome-screen entry point for the live account application, relying wholly on the shared
    /// base behaviour.
    /// </summary>
    public class WelcomeNavigateToApplyForLiveAccountCommandBuilder : NavigateToApplyForAccountCommandBuilderBase, IWelcomeNavigateToApplyForLiveAccountCommandBuilder
    {
        /// <summary>
        /// Pure pass-through to the base, like the demo variant.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            await base.ExecuteLogicAsync(cancellationToken);
        }
    }
}
