namespace FenvaRex.Mobile.Core.Enums.TradeV2
{
    /// <summary>
    /// The disclaimer a V2 ticket shows for the kind of market it trades.
    /// </summary>
    public enum DisclaimerType
    {
        None,
        CashEquity,
        Crypto
    }
}
