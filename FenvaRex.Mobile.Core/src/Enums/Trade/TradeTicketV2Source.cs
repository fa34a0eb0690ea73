namespace FenvaRex.Mobile.Core.Enums.Trade
{
    /// <summary>
    /// Part of the app that opened the V2 trade ticket; the members are not named by the shared code.
    /// </summary>
    public enum TradeTicketV2Source
    {
    }
}
