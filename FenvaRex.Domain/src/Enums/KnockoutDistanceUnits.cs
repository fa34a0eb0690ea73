/*
 * Knockout distance unit; points is the only defined unit, zero unknown.
 */
namespace FenvaRex.Domain.Enums
{
    public enum KnockoutDistanceUnits
    {
        Unknown = 0,

        Points = 1,
    }
}
