using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Utils;
using FenvaRex.Mobile.TradingMachine.Synevel.Shared.Infrastructure.System.Threading;

namespace FenvaRex.Mobile.Core.Actions.Dev.Base
{
  public abstract class PerformanceDiagnosticActionBase : PerformanceDiagnosticActionBase<bool>
  {
  }
  
  /// <summary>
  /// Base for diagnostic actions whose result is a Measurement of TResult shown on the diagnostics
  /// view model.
  /// </summary>
  public abstract class PerformanceDiagnosticActionBase<TResult>
    : GuardedDataContextResultAction<IPerformanceDiagnosticViewModel, Measurement<TResult>>,
      IPerformanceDiagnosticAction<TResult>
  {
    public abstract string Title { get; }
    
    protected void Log(string log)
    {
      // Appends to the view model's log list, so it needs ViewModel to be set.
      ViewModel.Logs.Add(log);
    }

    /// <summary>
    /// The elapsed time is computed but not returned; callers only receive true.
    /// </summary>
    protected async Task<bool> MeasureAsync(Func<Task> function)
    {
      var timeElapsed = await TaskUtils.TimeElapsed(function);

      return true;
    }

    /// <summary>
    /// Returns only the function's result; the elapsed time is dropped.
    /// </summary>
    protected async Task<T> MeasureResultAsync<T>(Func<Task<T>> function)
    {
      (T response, TimeSpan timeElapsed) = await TaskUtils.TimeElapsed(function);

      return response;
    }

    /// <summary>
    /// On exception the action yields a null task rather than a measurement.
    /// </summary>
    protected override Func<Task<Measurement<TResult>>> OnException { get; } = () => default;
  }
}
