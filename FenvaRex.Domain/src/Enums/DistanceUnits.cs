/*
 * Distance unit: percentage 26 or points 27; zero means undefined.
 */
namespace FenvaRex.Domain.Enums
{
    public enum DistanceUnits
    {
        Undefined = 0,
        Percentage = 26,

		Points = 27,
    }
}
