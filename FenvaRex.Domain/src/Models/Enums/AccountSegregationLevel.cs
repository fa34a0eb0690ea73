/*
 * Two account segregation levels; the zero value, Undefined, is the enum's default.
 */
namespace FenvaRex.Domain.Models.Enums
{
    public enum AccountSegregationLevel
    {
        Undefined = 0,
        Fx = 1
    }
}
