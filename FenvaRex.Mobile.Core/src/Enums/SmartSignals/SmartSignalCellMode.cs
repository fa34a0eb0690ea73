namespace FenvaRex.Mobile.Core.Enums.SmartSignals
{
    /// <summary>
    /// Mode of a signal card's action button.
    /// </summary>
    public enum SmartSignalCellMode
    {
        Default,
        Picked,
        Submited,
        Disabled
    }
}
