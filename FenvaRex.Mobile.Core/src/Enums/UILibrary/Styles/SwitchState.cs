/*
 * Enumerates switch states, pairing on and off with their disabled counterparts.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum SwitchState
{
    Off,
    On,
    DisabledOff,
    DisabledOn
}
