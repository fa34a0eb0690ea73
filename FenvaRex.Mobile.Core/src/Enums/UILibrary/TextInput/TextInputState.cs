/*
 * Enumerates text input states, keeping focused and unfocused errors apart from Disabled.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;

public enum TextInputState
{
    Normal,
    Focused,
    FocusedError,
    Disabled,
    UnfocusedError
}
