namespace FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces
{
    /// <summary>
    /// The key the server knows a signal by.
    /// </summary>
    public static class SmartSignalPOKeyExtensions
    {
        extension(ISmartSignalPO signal)
        {
            public string BackendKey => signal.SmartSignal?.SignalId.ToString();
        }
    }
}
