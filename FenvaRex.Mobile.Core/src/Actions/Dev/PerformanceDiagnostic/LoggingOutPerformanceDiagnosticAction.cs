/*
 * Measures a log-out as a diagnostic step that takes no parameters. It calls the log-out service
 * and, once that completes, produces a measurement from the bool true.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public class LoggingOutPerformanceDiagnosticAction : PerformanceDiagnosticActionBase , ILoggingOutPerformanceDiagnosticAction
  {
    private readonly ILogoutService _logoutService;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LoggingOutPerformanceDiagnosticAction(ILogoutService logoutService)
    {
      _logoutService=logoutService;
    }

    public override string Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A fixed label that does not consult the service.
        return $"Log out for n timestamp";
      }
    }


      protected override async Task<Measurement<bool>> InternalExecuteActionMethod(CancellationToken cancellationToken)
      {
          // The service reports no result; a failure surfaces as its exception.
          await _logoutService.Logout();
          // True is returned whenever Logout completes, because the service gives no outcome to
          // pass on.
          return true;
      }
  }
}
