/*
 * Declares navigation parameters for the performance diagnostic screen: whether results are shown
 * to the user, a username and password, and whether a connection is available.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface INavigateToPerformanceDiagnosticViewModelParams
    {
        bool ShowDiagnosticResultsToUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Username { get; }

        string Password { get; }

        bool ConnectionAvailable { get; }
    }
}
