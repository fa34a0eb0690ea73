/*
 * Names the four constraint edges: leading, trailing, top and bottom.
 */
namespace FenvaRex.Mobile.iOS.Enums
{
    public enum ConstraintDirection
    {
        Leading,
        Trailing,
        Top,
        Bottom
    }
}
