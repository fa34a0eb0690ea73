/*
 * Pan axis choice: horizontal or vertical only.
 */
namespace FenvaRex.Mobile.iOS.Enums
{
    public enum PanDirection
    {
        Horizontal,
        Vertical
    }
}
