namespace FenvaRex.Mobile.Core.Enums.TradeV2
{
    /// <summary>
    /// The kind of V2 order the ticket places: a market trade, or a trade that closes a position.
    /// </summary>
    public enum OrderV2Type
    {
        Market,
        PositionClose
    }
}
