/*
 * Which side gets rounded borders, if any, where None is the default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary;

public enum RoundedBorderApplyFor
{
    None,
    Left,
    Right
}
