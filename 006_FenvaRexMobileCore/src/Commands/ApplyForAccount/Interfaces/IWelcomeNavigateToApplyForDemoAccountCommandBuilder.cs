using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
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
