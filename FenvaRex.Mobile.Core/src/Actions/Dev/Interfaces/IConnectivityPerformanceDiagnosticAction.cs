
namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// What callers of ConnectivityPerformanceDiagnosticAction use of it.
    /// </summary>
    public interface IConnectivityPerformanceDiagnosticAction : IPerformanceDiagnosticAction<bool>
    {
    }
}
