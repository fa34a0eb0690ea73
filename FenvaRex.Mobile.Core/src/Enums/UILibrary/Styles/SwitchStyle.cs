/*
 * Enumerates switch styles; Normal is the zero default and Login is the alternative.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum SwitchStyle
{
    Normal,
    Login
}
