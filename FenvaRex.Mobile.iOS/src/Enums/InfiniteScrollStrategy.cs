/*
 * Infinite-scroll trigger: at the list's end, or a given item count before the end.
 */
namespace FenvaRex.Mobile.iOS.Enums
{
    public enum InfiniteScrollStrategy
    {
        AutomaticAtEnd,
        AutomaticSpecifiedItemCountFromEnd
    }
}
