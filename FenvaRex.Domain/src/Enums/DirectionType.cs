/*
 * Up or down, with Unknown set apart at 128.
 */
namespace FenvaRex.Domain.Enums
{
    public enum DirectionType
    {
        Down = 0,
        Up = 1,
        Unknown = 128
    }
}
