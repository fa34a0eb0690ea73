using NLog;

namespace SOLRIRO.FenvaRex.Common
{
    /// <summary>
    /// The NLog logger named after a class, for code that logs outside the Anotar-woven calls.
    /// </summary>
    public static class AnotarHelper
    {
        public static Logger GetLogger<T>() => LogManager.GetLogger(typeof(T).FullName);
    }
}
