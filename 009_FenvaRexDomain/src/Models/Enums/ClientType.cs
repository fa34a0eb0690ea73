namespace FenvaRex.Domain.Models.Enums
{
    public enum ClientType
    {
        TradingClient = 1,
        HedgingClient = 2,
        TradingAdvisor = 3,
        /// <summary>
        /// Zero is Undefined, so a default value means no client type.
        /// </summary>
        Undefined = 0
    }
}
