/*
 * Account user kind; Live is zero and so the default, Unknown -1.
 */
namespace FenvaRex.Domain.Enums
{
    public enum UserType
    {
        Unknown = -1,
        Live = 0,
        Demo = 1,
        Test = 2,
        FxAnotar = 3,
        EqAnotar = 4
    }
}
