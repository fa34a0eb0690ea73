namespace SOLRIRO.Analytics
{
    /// <summary>
    /// The time taken to go from a list to a position's or an order's screen.
    /// </summary>
    public class GoToPositionOrderScreenKPIData : KPIData
    {
    }
}
