namespace FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums
{
    /// <summary>
    /// Identifies a monitored background task; AmlMessages, FetchEsma and the push token's send are the keys.
    /// </summary>
    public enum TaskMonitoringKey
    {
        AmlMessages,
        FetchEsma,
        SendPushTokenToBackend,
    }
}
