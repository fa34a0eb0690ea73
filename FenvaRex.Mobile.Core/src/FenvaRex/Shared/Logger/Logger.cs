namespace FenvaRex.Shared.Logger
{
    /// <summary>
    /// The app's named loggers.
    /// </summary>
    public static class Logger
    {
        public static NLog.Logger NavigationLogger { get; } = NLog.LogManager.GetLogger("Navigation");
    }
}
