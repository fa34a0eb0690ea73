/*
 * Measures logging in by delegating to the interface that the log-in-for-diagnostic class
 * implements; that class authenticates and then loads user details. The parameters are forwarded
 * unchanged with the cancellation token. The delegated bool becomes both the success flag and the
 * result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Dev.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
  public class LoggingInPerformanceDiagnosticAction : PerformanceDiagnosticActionBase<LogInActionParameters, bool>, ILoggingInPerformanceDiagnosticAction
  {
    private readonly ILogInForPerformanceDiagnosticAction _logInForPerformanceDiagnosticAction;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LoggingInPerformanceDiagnosticAction(ILogInForPerformanceDiagnosticAction logInForPerformanceDiagnosticAction)
    {
      _logInForPerformanceDiagnosticAction=logInForPerformanceDiagnosticAction;
    }

    public override string Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A fixed label that, unlike the connectivity title, reads no state.
        return $"Log in for n timestamp";
      }
    }


      protected override async Task<Measurement<bool>> InternalExecuteActionMethod(LogInActionParameters parameter,
          CancellationToken cancellationToken)
      {
          // The delegated action's result is the measurement's outcome, so a refused log-in shows
          // as failed; this class adds no timing of its own here.
          var depResult = await _logInForPerformanceDiagnosticAction.ExecuteGuarded(parameter, cancellationToken);
          // For example, a rejected log-in gives IsSuccessful false and Result false. A thrown
          // exception produces no measurement here.
          return new Measurement<bool> { IsSuccessful = depResult, Result = depResult };
      }
  }
}
