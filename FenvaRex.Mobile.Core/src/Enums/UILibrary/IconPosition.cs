/*
 * Icon placement relative to content, where Unspecified is the zero default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary;

public enum IconPosition
{
    Unspecified,
    Top,
    Left,
    Right
}
