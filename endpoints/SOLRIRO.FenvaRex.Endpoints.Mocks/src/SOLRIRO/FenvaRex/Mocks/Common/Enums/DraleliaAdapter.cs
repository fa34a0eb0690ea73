namespace SOLRIRO.FenvaRex.Mocks.Common.Enums
{
    /// <summary>
    /// The streamed tables whose updates the mock server can script.
    /// </summary>
    public enum DraleliaAdapter
    {
        OrdersV2,
        OrderSimulatedV2,
        PositionsV2
    }
}
