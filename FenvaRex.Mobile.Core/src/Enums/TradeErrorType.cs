namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// What failed when a trade error is shown; None means no failure.
    /// </summary>
    public enum TradeErrorType
    {
        None,
        OrderPlacementFailed,
        CalculateCommissionCostsFailed
    }
}
