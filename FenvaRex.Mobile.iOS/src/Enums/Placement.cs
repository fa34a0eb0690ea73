/*
 * Side choice for placement: left or right only.
 */
namespace FenvaRex.Mobile.iOS.Enums
{
    public enum Placement
    {
        Left,
        Right
    }
}
