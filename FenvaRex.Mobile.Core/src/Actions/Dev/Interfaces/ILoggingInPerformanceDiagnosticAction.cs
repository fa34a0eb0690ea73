using FenvaRex.Mobile.Core.Actions.Login.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of LoggingInPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface ILoggingInPerformanceDiagnosticAction : IPerformanceDiagnosticAction<LogInActionParameters, bool>
    {
    }
}
