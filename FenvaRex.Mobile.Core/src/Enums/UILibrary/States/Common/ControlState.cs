/*
 * Generic control state, where Enabled is the zero default value.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;

public enum ControlState
{
    Enabled,
    Disabled,
    Touched
}
