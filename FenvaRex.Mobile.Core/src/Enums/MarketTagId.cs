namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Market tags the markets list can show an icon for; the values are the tag ids of the market
    /// tags the server sends.
    /// </summary>
    public enum MarketTagId
    {
        FastMoving = 1,
        NewGap = 2,
        TopTrending = 3,
        WideSpread = 4,
        New = 5,
        JustLaunched = 6,
        ComingSoon = 7,
        BigMovers = 8,
    }
}
