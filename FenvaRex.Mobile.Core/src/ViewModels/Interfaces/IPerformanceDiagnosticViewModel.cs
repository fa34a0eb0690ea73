/*
 * Contract for a performance diagnostic screen. It exposes the result entries, a list of log
 * lines, username and password strings, and flags for whether a connection is available and
 * whether results are visible.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IPerformanceDiagnosticViewModel : IViewModelBase
    {
        ICiObservableCollection<IPerformanceDiagnosticResultPO> DiagnosticResults { get; }

        System.Collections.Generic.IList<string> Logs { get; }

        string Username { get; }

        string Password { get; }

        bool ConnectionAvailable { get; }

        bool DiagnosticResultsVisible { get; }
    }
}
