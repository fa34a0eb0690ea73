/*
 * Enumerates simple text field styles; Normal is the only member.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum SimpleTextFieldStyle
{
    Normal
}
