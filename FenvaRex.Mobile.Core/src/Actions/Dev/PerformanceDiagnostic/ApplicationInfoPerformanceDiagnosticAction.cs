/*
 * Diagnostic step that writes one log line with the app version and app key and reports success;
 * the base class times it and adds the Application info row.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  /// <summary>
  /// Logs the app's version and key, so the sent results tell which build they are from.
  /// </summary>
  public class ApplicationInfoPerformanceDiagnosticAction : PerformanceDiagnosticActionBase, IApplicationInfoPerformanceDiagnosticAction
  {
    private readonly IApplicationInfoProvider _applicationInfoProvider;

    public ApplicationInfoPerformanceDiagnosticAction(IApplicationInfoProvider applicationInfoProvider)
    {
      _applicationInfoProvider = applicationInfoProvider;
    }

    public override string Title { get; } = "Application info";

    protected override Task<Measurement<bool>> InternalExecuteActionMethod(CancellationToken cancellationToken)
    {
      Log($"App: {_applicationInfoProvider.VersionString}, key {_applicationInfoProvider.AppKey}");
      // Relies on the implicit conversion from bool to Measurement; nothing is awaited, so the
      // timed span is close to zero.
      return Task.FromResult<Measurement<bool>>(true);
    }
  }
}
