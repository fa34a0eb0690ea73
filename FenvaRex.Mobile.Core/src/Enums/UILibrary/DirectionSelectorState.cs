namespace FenvaRex.Mobile.Core.Enums.UILibrary
{
    /// <summary>
    /// How the buy/sell selector shows its price labels: both active, or greyed out.
    /// </summary>
    public enum DirectionSelectorState
    {
        NormalSelector,
        InactiveSelector
    }
}
