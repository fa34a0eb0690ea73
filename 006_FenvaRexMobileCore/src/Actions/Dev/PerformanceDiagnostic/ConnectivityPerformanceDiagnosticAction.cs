using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  /// <summary>
  /// Diagnostic whose only visible output is its title, which reports the current internet
  /// connection state instead of a fixed label.
  /// </summary>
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
        // The watcher is queried on every read of Title, so the text can change between reads and
        // reflects the state at the moment it is shown.
        var depResult = _connectivityWatcher.HasInternetConnection();
        return $"Connectivity:{depResult}";
      }
    }
  }
}
