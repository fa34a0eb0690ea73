using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The keys the app's services monitor their background work under.
    /// </summary>
    public static class TaskManagementKeys
    {
        public const TaskMonitoringKey SendPushTokenToBackendKey = TaskMonitoringKey.SendPushTokenToBackend;
    }
}
