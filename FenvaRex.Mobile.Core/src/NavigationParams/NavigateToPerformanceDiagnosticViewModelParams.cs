using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// Navigation input for the performance diagnostics screen.
    /// </summary>
    public class NavigateToPerformanceDiagnosticViewModelParams : INavigateToPerformanceDiagnosticViewModelParams
    {
        /// <summary>
        /// This flag controls whether the UI disgnostic results will be displayed to user once disgnostics 
        /// has been completed
        /// </summary>
        private readonly bool _showDiagnosticResultsToUser;

        public bool ShowDiagnosticResultsToUser { [MethodImpl(MethodImplOptions.NoInlining)] get => _showDiagnosticResultsToUser; }

        public string Username { get; }

        public string Password { get; }

        public bool ConnectionAvailable { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToPerformanceDiagnosticViewModelParams(bool showDiagnosticResultsToUser) =>
            _showDiagnosticResultsToUser = showDiagnosticResultsToUser;
    }
}
