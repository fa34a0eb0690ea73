/*
 * Text alignment choices; Unspecified comes first, so it is the default value, 0.
 */
namespace FenvaRex.Mobile.Core.Schemes.Buttons
{
    public enum ButtonHorizontalTextAlignment
    {
        Unspecified,
        Start,
        Center,
        End
    }
}
