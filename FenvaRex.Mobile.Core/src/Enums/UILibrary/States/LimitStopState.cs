/*
 * Whether a limit or stop value is set, where Unset is the default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States;

public enum LimitStopState
{
    Unset,
    Set
}
