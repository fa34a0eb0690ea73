/*
 * Alert condition against a level: at or above, or at or below; values start at 1.
 */
namespace FenvaRex.Domain.Enums
{
    public enum AlertCriterion
    {
        AtOrAbove = 1,
        AtOrBelow = 2,
    }
}
