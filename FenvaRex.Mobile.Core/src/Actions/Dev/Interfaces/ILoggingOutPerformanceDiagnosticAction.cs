
namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of LoggingOutPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface ILoggingOutPerformanceDiagnosticAction : IPerformanceDiagnosticAction<bool>
    {
    }
}
