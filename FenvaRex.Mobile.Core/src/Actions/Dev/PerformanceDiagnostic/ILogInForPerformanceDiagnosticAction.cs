using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Dev.PerformanceDiagnostic
{
    /// <summary>
    /// What callers of LogInForPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface ILogInForPerformanceDiagnosticAction : IGuardedResultAction<LogInActionParameters, bool>
    {
    }
}
