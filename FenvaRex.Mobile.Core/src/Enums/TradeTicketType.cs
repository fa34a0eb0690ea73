namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Kind of trade ticket opened; the members are not named by the shared code.
    /// </summary>
    public enum TradeTicketType
    {
    }
}
