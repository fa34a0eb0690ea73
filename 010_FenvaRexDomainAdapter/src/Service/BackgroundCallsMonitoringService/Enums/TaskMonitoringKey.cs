namespace FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums
{
    /// <summary>
    /// Identifies a monitored background task; AmlMessages is the only key.
    /// </summary>
    public enum TaskMonitoringKey
    {
        AmlMessages,
    }
}
