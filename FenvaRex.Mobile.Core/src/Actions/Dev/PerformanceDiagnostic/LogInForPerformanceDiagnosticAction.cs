/*
 * Combines authentication and fetching the user's details into one guarded action, so a log-in
 * diagnostic covers both steps. Authentication runs first and its bool becomes the action's
 * result. The details fetch follows with the same cancellation token, and its value is discarded.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public class LogInForPerformanceDiagnosticAction : GuardedResultAction<LogInActionParameters, bool>, ILogInForPerformanceDiagnosticAction
  {
    private readonly IAuthenticateAction _authenticateAction;
    private readonly IUserDetailsService _userDetailsService;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LogInForPerformanceDiagnosticAction(IAuthenticateAction authenticateAction, IUserDetailsService userDetailsService)
    {
      _authenticateAction=authenticateAction;
      _userDetailsService=userDetailsService;
    }
      protected override async Task<bool> Execute(LogInActionParameters parameter,
          CancellationToken cancellationToken = default)
      {
          // Awaited to completion before the details request starts, so the two never overlap.
          var depResult = await _authenticateAction.ExecuteGuarded(parameter, cancellationToken);

          // Runs even when authentication returned false. Its outcome does not change the returned
          // value, but an exception from it still ends the call.
          await _userDetailsService.GetUserDetailsAsync(cancellationToken);

          return depResult;
      }
  }
}
