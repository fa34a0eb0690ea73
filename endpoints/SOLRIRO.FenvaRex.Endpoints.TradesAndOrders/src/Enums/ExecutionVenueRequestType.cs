/*
 * Explicit values for OrderV2RequestDTO.RequestTypeId. No member is 0, and 14 is skipped between
 * ResetOrder = 13 and RefreshBalance = 15, so casting 0 or 14 gives an unnamed value.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum ExecutionVenueRequestType
    {
        PlaceOrder = 1,

        TriggerOrder = 2,

        AmendOrder = 3,

        AmendPosition = 4,

        RollPosition = 5,

        CancelOrder = 6,

        SettlePosition = 7,

        HedgePosition = 8,

        CancelPosition = 9,

        ApproveOrder = 10,

        RejectOrder = 11,

        FillOrder = 12,

        ResetOrder = 13,

        RefreshBalance = 15,

        AmendBalance = 16,

        Hydrate = 17,

        ApproveQuote = 18,

        RejectQuote = 19,

        RepairOrder = 20
    }
}
