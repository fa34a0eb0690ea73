/*
 * Base for timed diagnostic steps on a performance diagnostic view model. Execute runs the
 * subclass step, times it and adds a result row with the step's title and either the humanized
 * elapsed time or "Failed". Subclasses can also write lines to the view model's log list and
 * record a start time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Humanizer;
using Microsoft.Extensions.Logging;

namespace FenvaRex.Mobile.Core.Actions.Dev.Base
{
    public abstract class PerformanceDiagnosticActionBase<TParam, TResult>
        : GuardedDataContextResultAction<IPerformanceDiagnosticViewModel, TParam, Measurement<TResult>>,
            IPerformanceDiagnosticAction<TParam, TResult>
    {
        public abstract string Title { get; }

        /// <summary>
        /// The step itself; Execute times it and shows its title with the time taken (or that it
        /// failed) among the view model's results.
        /// </summary>
        protected abstract Task<Measurement<TResult>> InternalExecuteActionMethod(TParam parameter, CancellationToken cancellationToken);

        protected override async Task<Measurement<TResult>> Execute(TParam parameter, CancellationToken cancellationToken = default)
        {
            var (measurement, timeElapsed) = await TaskUtils.TimeElapsed(() => InternalExecuteActionMethod(parameter, cancellationToken));
            // Humanize gives a rounded wording; for example, 1.5 seconds shows as "1 second".
            DataContext.DiagnosticResults.Add(new PerformanceDiagnosticResultPO(Title, measurement.IsSuccessful ? timeElapsed.Humanize() : "Failed"));
            return measurement;
        }

        private DateTime? _startTime;

        /// <summary>
        /// Yields default(Measurement&lt;TResult&gt;); if the step throws, no row is added to the
        /// results list, because the add comes after the await.
        /// </summary>
        protected override Func<Task<Measurement<TResult>>> HandleException { get; } = () => Task.FromResult(default(Measurement<TResult>));

        
        protected void StartMeasure()
        {
            // Stores local clock time; no code in this class reads it back.
            _startTime = DateTime.Now;
        }

        protected void Log(string log)
        {
            DataContext.Logs.Add(log);
        }
    }
}
