namespace FenvaRex.Mobile.Core.Enums.UILibrary
{
    /// <summary>
    /// The look of the buy/sell segmented control.
    /// </summary>
    public enum MarketDirectionSegmentedControlType
    {
        Primary
    }
}
