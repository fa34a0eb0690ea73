/*
 * How long an order applies; zero is Unknown, Cancelled is 5.
 */
namespace FenvaRex.Domain.Enums
{
    public enum OrderApplicability
    {
        Unknown = 0,
        GoodTillDate = 1,
        GoodTillCancelled = 2,
        GoodForDay = 3,
        FillOrKill = 4,
        Cancelled = 5
    }
}
