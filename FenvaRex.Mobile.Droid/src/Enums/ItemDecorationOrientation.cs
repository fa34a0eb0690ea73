/*
 * Orientation of an item decoration: horizontal or vertical.
 */
namespace FenvaRex.Mobile.Droid.Enums
{
    public enum ItemDecorationOrientation
    {
        Horizontal,
        Vertical
    }
}
