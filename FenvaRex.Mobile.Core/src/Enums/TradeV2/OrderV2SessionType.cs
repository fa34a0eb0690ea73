namespace FenvaRex.Mobile.Core.Enums.TradeV2
{
    /// <summary>
    /// Who an order session of the V2 trading API acts for.
    /// </summary>
    public enum OrderV2SessionType
    {
        Normal,
        Operator,
        PendingOrder,
        TradingAccount,
        UpdateCashEquity
    }
}
