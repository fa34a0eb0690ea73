namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.SmartSignals
{
    /// <summary>
    /// State of a signal card; the members are not named by the shared code.
    /// </summary>
    public enum SmartSignalState
    {
    }
}
