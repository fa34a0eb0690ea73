namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Which way a welcome slide's image slides in.
    /// </summary>
    public enum SlidingDirection
    {
        LeftToRight,
        RightToLeft
    }
}
