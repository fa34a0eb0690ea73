namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// The kinds of trading a client account is opened for.
    /// </summary>
    public static class ClientAccountTradingType
    {
        public enum Type
        {
            Cfd,
            MetaTrader5,
            Equity
        }
    }
}
