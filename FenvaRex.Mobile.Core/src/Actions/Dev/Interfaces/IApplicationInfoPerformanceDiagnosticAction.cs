
namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Logs the app's version and key.
    /// </summary>
    public interface IApplicationInfoPerformanceDiagnosticAction : IPerformanceDiagnosticAction<bool>
    {
    }
}
