/*
 * Categories of system lookup tables, numbered 0 to 8, such as order status, currency and culture.
 */
namespace FenvaRex.Domain.Enums
{
    public enum SystemLookupType
    {
        OrderStatus = 0,
        OrderStatusReason = 1,
        InstructionStatus = 2,
        InstructionStatusReason = 3,
        OrderApplicability = 4,
        Currency = 5,
        QuoteStatus = 6,
        QuoteStatusReason = 7,
        Culture = 8
    }
}
