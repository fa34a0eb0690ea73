/*
 * Enumerates selector styles, choosing between a check box and a radio button look.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum SelectorStyle
{
    CheckBox,
    RadioButton
}
