/*
 * The four states a shown price can be in. Steady comes first, so it is the default value (0) of
 * an unset PriceState.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.Common
{
    public enum PriceState
    {
        Steady,
        Up,
        Down,
        Inactive
    }
}
