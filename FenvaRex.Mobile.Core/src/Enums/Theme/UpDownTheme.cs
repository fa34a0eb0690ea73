/*
 * Lists GreenRed, RedBlue and BlueRed pairs in light and dark forms; NotSpecified is zero and the
 * default.
 */
namespace FenvaRex.Mobile.Core.Enums.Theme
{
    public enum UpDownTheme
    {
        NotSpecified,
        GreenRedLight,
        GreenRedDark,
        RedBlueLight,
        RedBlueDark,
        BlueRedLight,
        BlueRedDark
    }
}
