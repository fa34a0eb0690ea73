namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.PriceLabel;

/// <summary>
/// Enum defining PriceLabel state.
/// </summary>
public enum PriceLabelState
{
    /// <summary>
    /// Active is the default.
    /// </summary>
    Active,
    Inactive,
    Disabled
}
