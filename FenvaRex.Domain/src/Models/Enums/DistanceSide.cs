/*
 * Two sides; Below is 0 and so is the default value.
 */
namespace FenvaRex.Domain.Models.Enums
{
    public enum DistanceSide
    {
        Below,
        Above
    }
}
