/*
 * Declares two guarded actions on the performance diagnostic view model that return a Measurement
 * of their result, one taking parameters and one not, each carrying a title.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Models.Dev;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    public interface IPerformanceDiagnosticAction<TResult> : IGuardedDataContextResultAction<IPerformanceDiagnosticViewModel, Measurement<TResult>>
    {
        string Title { get; }
    }

    public interface IPerformanceDiagnosticAction<TParams, TResult> : IGuardedDataContextResultAction<IPerformanceDiagnosticViewModel, TParams, Measurement<TResult>>
    {
        string Title { get; }
    }
}
