/*
 * Numbered from 1, so default(FillPositionActionType) is 0 and matches no member.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum FillPositionActionType
    {
        Open = 1,

        PartClose = 2,

        FullClose = 3
    }
}
