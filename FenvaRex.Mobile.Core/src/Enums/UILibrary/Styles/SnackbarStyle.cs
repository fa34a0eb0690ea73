/*
 * Enumerates six snackbar styles; Normal is first, so it is the zero default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum SnackbarStyle
{
    Normal,
    LongText,
    MessagesV2Text,
    Error,
    Informational,
    Confirmation
}
