/*
 * Direction button states that pair active or inactive with pressed, plus disabled.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States;

public enum DirectionSelectionButtonState
{
    Active,
    ActivePressed,
    Inactive,
    InactivePressed,
    Disabled
}
