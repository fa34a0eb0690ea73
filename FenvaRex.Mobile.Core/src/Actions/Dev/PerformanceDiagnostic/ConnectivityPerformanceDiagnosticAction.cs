/*
 * Reports the device's network reachability as a diagnostic step. The title shows the watcher's
 * current access level, and the measurement succeeds only when that level is Internet. Both
 * members read the watcher on each call, so the title and the outcome can differ if connectivity
 * changes between them.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public class ConnectivityPerformanceDiagnosticAction : PerformanceDiagnosticActionBase, IConnectivityPerformanceDiagnosticAction
  {
    private readonly IConnectivityWatcher _connectivityWatcher;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ConnectivityPerformanceDiagnosticAction(IConnectivityWatcher connectivityWatcher)
    {
      _connectivityWatcher=connectivityWatcher;
    }

    public override string Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Read on every get, so the title follows live changes rather than a value captured at
        // construction.
        var depResult = _connectivityWatcher.CurrentNetworkAccess;
        return $"Connectivity:{depResult}";
      }
    }

    /// <summary>
    /// Succeeds when the device has internet access.
    /// </summary>
    protected override Task<Measurement<bool>> InternalExecuteActionMethod(CancellationToken cancellationToken)
    {
      // Any access level other than Internet fails, and the same bool serves as both outcome and
      // result.
      var hasInternetConnection = _connectivityWatcher.CurrentNetworkAccess == NetworkAccess.Internet;
      return Task.FromResult(new Measurement<bool> { IsSuccessful = hasInternetConnection, Result = hasInternetConnection });
    }
  }
}
