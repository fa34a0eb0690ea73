/*
 * Buy 0, Sell 1, Both 2, Undefined 3; default(Direction) is Buy.
 */
namespace FenvaRex.Domain.Enums
{
    public enum Direction
    {
        Buy = 0,
        Sell = 1,
        Both = 2,
        Undefined = 3
    }
}
