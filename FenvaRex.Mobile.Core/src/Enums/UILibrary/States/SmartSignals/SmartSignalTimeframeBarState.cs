namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.SmartSignals
{
    /// <summary>
    /// State of a signal card's timeframe bar; the members are not named by the shared code.
    /// </summary>
    public enum SmartSignalTimeframeBarState
    {
    }
}
