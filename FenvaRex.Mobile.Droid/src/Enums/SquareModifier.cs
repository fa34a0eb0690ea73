/*
 * Internal enum picking Width or Height as the dimension a square follows.
 */
namespace FenvaRex.Mobile.Droid.Enums
{
    enum SquareModifier
    {
        Width,
        Height
    }
}
