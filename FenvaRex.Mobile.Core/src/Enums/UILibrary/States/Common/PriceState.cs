namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;

public enum PriceState
{
    Steady,
    Up,
    Down,
    /// <summary>
    /// The price is in an inactive state.
    /// </summary>
    Inactive
}
