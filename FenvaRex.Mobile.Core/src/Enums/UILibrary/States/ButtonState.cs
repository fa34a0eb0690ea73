/*
 * Button visual states: normal, pressed or disabled; Normal is the default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States;

public enum ButtonState
{
    Normal,
    Pressed,
    Disabled
}
