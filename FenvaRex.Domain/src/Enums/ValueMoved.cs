/*
 * Whether a value moved: no change 0, up 1, down 2.
 */
namespace FenvaRex.Domain.Enums
{
    public enum ValueMoved
    {
        NoChange = 0,
        Up = 1,
        Down = 2
    }
}
