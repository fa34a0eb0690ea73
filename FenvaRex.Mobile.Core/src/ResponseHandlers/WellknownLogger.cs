namespace FenvaRex.Mobile.Core.ResponseHandlers
{
    /// <summary>
    /// The app's loggers known by name: the client trade's system log, which the trade handlers log through.
    /// </summary>
    public static class WellknownLogger
    {
        public static class ClientTrade
        {
            public static class System
            {
                public static NLog.Logger Logger { get; } = NLog.LogManager.GetLogger("ClientTrade.System");
            }
        }
    }
}
