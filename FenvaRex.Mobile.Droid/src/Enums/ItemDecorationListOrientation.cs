/*
 * Orientation of the list an item decoration applies to.
 */
namespace FenvaRex.Mobile.Droid.Enums
{
    public enum ItemDecorationListOrientation
    {
        Horizontal,
        Vertical
    }
}
