/*
 * Implicit values from NotSpecified = 0 up to Knockout = 5, used by LevelBasisTypeId.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums
{
    public enum OrderLevelBasisType
    {
        NotSpecified,

        Points,

        Percentage,

        Cash,

        TrailingDistance,

        Knockout
    }
}
