/*
 * Lists stop loss kinds; Regular is 0 and so is the default value.
 */
namespace FenvaRex.Domain.Models.Enums
{
    public enum StopLossType
    {
        Regular = 0,
        Trailing = 1,
        Guaranteed = 2,
        Limit = 3
    }
}
