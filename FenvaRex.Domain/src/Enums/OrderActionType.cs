/*
 * Order action kinds 1 to 8; no member is zero, so the default matches none.
 */
namespace FenvaRex.Domain.Enums
{
    public enum OrderActionType
    {
        OpeningOrder = 1,
        FullClose = 2,
        PartClose = 3,
        QuantityDecrease = 4,
        QuantityIncrease = 5,
        AddOrder = 6,
        RolledOrder = 7,
        CancelledOrder = 8,
    }
}
