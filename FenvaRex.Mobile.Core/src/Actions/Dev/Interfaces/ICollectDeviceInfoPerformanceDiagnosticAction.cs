
namespace FenvaRex.Mobile.Core.Actions.Dev.Interfaces
{
    /// <summary>
    /// Logs the device the diagnostic runs on.
    /// </summary>
    public interface ICollectDeviceInfoPerformanceDiagnosticAction : IPerformanceDiagnosticAction<bool>
    {
    }
}
