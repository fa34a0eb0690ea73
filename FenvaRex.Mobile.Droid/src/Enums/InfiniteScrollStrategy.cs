/*
 * Chooses whether infinite scrolling triggers at the end or a set item count before it.
 */
namespace FenvaRex.Mobile.Droid.Enums
{
    public enum InfiniteScrollStrategy
    {
        AutomaticAtEnd,
        AutomaticSpecifiedItemCountFromEnd
    }
}
