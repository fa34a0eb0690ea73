/*
 * Horizontal text alignment, where Undefined is the zero default value.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary;

public enum HorizontalTextAlignment
{
    Undefined,
    Start,
    Center,
    End
}
