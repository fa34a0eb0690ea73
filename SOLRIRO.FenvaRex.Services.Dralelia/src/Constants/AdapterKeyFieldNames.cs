/*
 * Lower snake case field-name constants for the keys that identify positions and orders.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Constants
{
    public class AdapterKeyFieldNames
    {
        public const string PositionIdFieldName = "position_id";
        public const string OrderIdFieldName = "order_id";
    }
}
