using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Humanizer;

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

    /// <summary>
    /// The step itself; Execute times it and shows its title with the time taken (or that it
    /// failed) among the view model's results.
    /// </summary>
    protected abstract Task<Measurement<TResult>> InternalExecuteActionMethod(CancellationToken cancellationToken);

    protected override async Task<Measurement<TResult>> Execute(CancellationToken cancellationToken = default)
    {
      var (measurement, timeElapsed) = await TaskUtils.TimeElapsed(() => InternalExecuteActionMethod(cancellationToken));
      DataContext.DiagnosticResults.Add(new PerformanceDiagnosticResultPO(Title, measurement.IsSuccessful ? timeElapsed.Humanize() : "Failed"));
      return measurement;
    }
    
    protected void Log(string log)
    {
      // Appends to the view model's log list, so it needs DataContext to be set.
      DataContext.Logs.Add(log);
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
    /// On exception the action yields a null measurement.
    /// </summary>
    protected override Func<Task<Measurement<TResult>>> OnException { get; } = () => Task.FromResult<Measurement<TResult>>(default);
  }
}
