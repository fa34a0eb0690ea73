namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.SmartSignals
{
    /// <summary>
    /// Direction shown on a signal card.
    /// </summary>
    public enum SmartSignalDirectionState
    {
        Buy,
        Sell
    }
}
