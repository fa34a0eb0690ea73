/*
 * Shared string constants: the log-on route used by the Refit authentication interface, and two
 * log tag strings.
 */
namespace SOLRIRO.FenvaRex.Core.Constants
{
    public static class ConstantsHolder
    {
        public const string LogOnUrl = "/tradingapi/v2/session";
    }

    public static class LogConstants
    {
        public const string NewRequestLogTag = "[NEW REQUEST]";
        public const string ResponseForLogTag = "[RESPONSE FOR]";
    }
}
