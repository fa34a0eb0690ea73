namespace FenvaRex.Mobile.Core.Enums.TradeV2
{
    /// <summary>
    /// Whether a V2 order request went through.
    /// </summary>
    public enum OrderV2ExecutionResult
    {
        Success,
        Failed
    }
}
