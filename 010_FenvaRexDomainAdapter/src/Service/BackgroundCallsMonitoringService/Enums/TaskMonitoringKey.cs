namespace FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums
{
    /// <summary>
    /// Identifies a monitored background task; AmlMessages and FetchEsma are the keys.
    /// </summary>
    public enum TaskMonitoringKey
    {
        AmlMessages,
        FetchEsma,
    }
}
