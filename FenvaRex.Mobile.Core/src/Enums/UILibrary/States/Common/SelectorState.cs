/*
 * Selector checked state, combined with whether the selector is disabled.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;

public enum SelectorState
{
    Unchecked,
    Checked,
    DisabledUnchecked,
    DisabledChecked
}
