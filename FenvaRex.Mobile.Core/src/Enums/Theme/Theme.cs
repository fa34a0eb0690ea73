/*
 * Light and Dark are 1 and 2, so the zero default matches neither member.
 */
namespace FenvaRex.Mobile.Core.Enums.Theme
{
    public enum Theme
    {
        Light = 1,
        Dark = 2
    }
}
