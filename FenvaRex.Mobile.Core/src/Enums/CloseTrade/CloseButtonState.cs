namespace FenvaRex.Mobile.Core.Enums.CloseTrade
{
    /// <summary>
    /// Selection state of the close button on the positions list.
    /// </summary>
    public enum CloseButtonState
    {
        Selected,
        Unselected
    }
}
