using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Login.Interfaces
{
    /// <summary>
    /// Opens the performance diagnostic for the keyword log-in; tells whether it did.
    /// </summary>
    public interface ITryNavigateToPerformanceDiagnosticAction : IGuardedResultAction<LogInActionParameters, bool>
    {
    }
}
