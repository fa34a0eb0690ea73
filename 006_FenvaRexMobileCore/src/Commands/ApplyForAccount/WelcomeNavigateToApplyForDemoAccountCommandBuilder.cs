using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.DiagnosticsMetrics.Extensions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Flurry.Services.Interfaces;
using FenvaRex.Mobile.Core.HelpfulInformation.HelpfulInformationEntries;
using FenvaRex.Mobile.Core.Navigation;
using FenvaRex.Mobile.Core.PresentationObjects.Applyforaccount;
using FenvaRex.Mobile.Core.Settings.Interfaces;
using FenvaRex.Mobile.Core.Settings.Profiles.Models;
using FenvaRex.Mobile.Core.Settings.Profiles.Services;
using FenvaRex.Mobile.Core.Utils;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Diagnostics.Interfaces;
using SOLRIRO.FenvaRex.Common.Constants;
using SOLRIRO.FenvaRex.Endpoints.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    /// <summary>
    /// Welcome-screen entry point for the demo account application. It adds nothing of its own, so
    /// navigation and any checks come entirely from NavigateToApplyForAccountCommandBuilderBase.
    /// </summary>
    public class WelcomeNavigateToApplyForDemoAccountCommandBuilder : NavigateToApplyForAccountCommandBuilderBase, IWelcomeNavigateToApplyForDemoAccountCommandBuilder
    {
        /// <summary>
        /// Forwards straight to the base logic; the override only keeps a place for demo-specific
        /// steps.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            await base.ExecuteLogicAsync(cancellationToken);
        }
    }
}
