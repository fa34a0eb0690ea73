
namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of PingPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface IPingPerformanceDiagnosticAction : IPerformanceDiagnosticAction<bool>
    {
    }
}
