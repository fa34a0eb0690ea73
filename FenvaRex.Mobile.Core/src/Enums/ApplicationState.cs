/*
 * Two app lifecycle states; Background is the zero value and so the default.
 */
namespace FenvaRex.Mobile.Core.Enums
{
    public enum ApplicationState
    {
        Background,
        Foreground
    }
}
